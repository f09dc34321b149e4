/*
 * Checks the PS4 video player, image streams, raw textures, DRM calls and checkerboard rendering
 * by asserting the exact values each call should give. The tests inspect private handles with
 * Engine.Handle and fire native callbacks with Engine.Raise. Each static subscription is removed
 * before asserting, so later tests see no leftover handlers.
 */
using System;
using UnityEngine;
using UnityEngine.PS4;
using Xunit;

public class PS4MediaTests
{
    [Fact]
    public void VideoPlayerPlaysThroughItsHandle()
    {
        var player = new PS4VideoPlayer();
        // A new player must already hold a nonzero native handle in its private m_VideoPlayer
        // field.
        Assert.NotEqual(IntPtr.Zero, Engine.Handle(player, "m_VideoPlayer"));
        Assert.True(player.Play("/app0/intro.mp4", PS4VideoPlayer.Looping.None));
        Assert.True(player.PlayVideoEx("/app0/intro.mp4", new PS4VideoPlayer.PlayParams { volume = 0.5f, audioLanguage = "en" }));
        Assert.True(player.Pause());
        Assert.True(player.Resume());
        player.SetVolume(0.25f);
        Assert.True(player.SetTrickSpeed(PS4VideoPlayer.TrickSpeeds.FF_4X));
        Assert.True(player.JumpToTime(1000));
        // Expects 1500 right after jumping to 1000, so the reading is not simply the jump argument
        // echoed back.
        Assert.Equal(1500UL, player.GetCurrentTime());
        Assert.Equal(60000UL, player.GetVideoLength());
        player.GetVideoCropValues(out int l, out int r, out int t, out int b, out int w, out int h);
        // Only left, bottom, width and height are compared; the right and top values are read but
        // not checked.
        Assert.Equal((0, 8, 1920, 1080), (l, b, w, h));
        player.Init(new PS4ImageStream(), new PS4ImageStream());
        player.Update();
        Assert.Equal(PS4VideoPlayer.VidState.PLAY, player.playerState);
        player.PerformanceLevel = PS4VideoPlayer.Performance.Optimal;
        Assert.Equal(PS4VideoPlayer.Performance.Optimal, player.PerformanceLevel);
        player.Stop();
        player.Dispose();
    }

    [Fact]
    public void PlayersGetTheirOwnHandlesAndSettings()
    {
        var one = new PS4VideoPlayer();
        var two = new PS4VideoPlayer();
        Assert.NotEqual(Engine.Handle(one, "m_VideoPlayer"), Engine.Handle(two, "m_VideoPlayer"));
        one.demuxVideoBufferSize = 1024;
        two.demuxVideoBufferSize = 2048;
        // Reading 1024 after the second player was set to 2048 shows that the buffer size is kept
        // per instance.
        Assert.Equal(1024, one.demuxVideoBufferSize);
    }

    [Fact]
    public void MovieEventsReachEverySubscriber()
    {
        var subs = new PS4VideoPlayer.TimedText { textSize = 5 };
        // These fire before any subscriber exists, so both calls must run without throwing on an
        // empty event.
        Engine.Raise(typeof(PS4VideoPlayer), "FireMovieEvent", 3);
        Engine.Raise(typeof(PS4VideoPlayer), "FireMovieTimedTextEvent", 10UL, subs, "hello");
        var seen = "";
        PS4VideoPlayer.MovieEventDelegate one = e => seen += "1:" + (PS4VideoPlayer.Event)e + ";";
        PS4VideoPlayer.MovieEventDelegate two = e => seen += "2:" + (PS4VideoPlayer.Event)e + ";";
        PS4VideoPlayer.MovieTimedTextEventDelegate text = (ts, s, t) => seen += ts + ":" + s.textSize + ":" + t + ";";
        PS4VideoPlayer.OnMovieEvent += one;
        PS4VideoPlayer.OnMovieEvent += two;
        PS4VideoPlayer.OnMovieTimedTextEvent += text;
        // One raise reaches both handlers in subscription order, which the expected string records
        // as 1 before 2.
        Engine.Raise(typeof(PS4VideoPlayer), "FireMovieEvent", 3);
        Engine.Raise(typeof(PS4VideoPlayer), "FireMovieTimedTextEvent", 10UL, subs, "hello");
        // Removing the handlers leaves these static events empty for other tests.
        PS4VideoPlayer.OnMovieEvent -= one;
        PS4VideoPlayer.OnMovieEvent -= two;
        PS4VideoPlayer.OnMovieTimedTextEvent -= text;
        Assert.Equal("1:STATE_PLAY;2:STATE_PLAY;10:5:hello;", seen);
    }

    [Fact]
    public void ImageStreamsGiveTheirOwnTextures()
    {
        var stream = new PS4ImageStream();
        var other = new PS4ImageStream();
        stream.Create(1920, 1080, PS4ImageStream.Type.R8, 0);
        stream.Update(IntPtr.Zero, 1920, 1080, PS4ImageStream.Type.R8, 0);
        Assert.NotNull(stream.GetTexture());
        // Repeated calls return the same texture object, while another stream and GetTexture2D
        // each give a different one.
        Assert.Same(stream.GetTexture(), stream.GetTexture());
        Assert.NotSame(stream.GetTexture(), other.GetTexture());
        Assert.NotNull(stream.GetTexture2D());
        Assert.NotSame(stream.GetTexture(), stream.GetTexture2D());
    }

    [Fact]
    public void RawTextureGivesItsTexture()
    {
        var raw = new PS4RawTexture();
        raw.Create(IntPtr.Zero, IntPtr.Zero, 1);
        Assert.NotNull(raw.GetTexture());
        Assert.Same(raw.GetTexture(), raw.GetTexture());
        Assert.NotSame(raw.GetTexture(), new PS4RawTexture().GetTexture());
    }

    [Fact]
    public void AddOnContentStaysUnpaid()
    {
        var finder = new PS4DRM.DrmContentFinder { serviceLabel = 1 };
        Assert.Null(finder.entitlementLabel);
        // Every DRM call is expected to fail, and the label and mount point stay null afterwards.
        Assert.False(PS4DRM.ContentFinderOpen(ref finder));
        Assert.False(PS4DRM.ContentFinderNext(ref finder));
        Assert.Null(finder.entitlementLabel);
        Assert.False(PS4DRM.ContentFinderClose(ref finder));
        Assert.False(PS4DRM.ContentOpen("DLC1"));
        Assert.False(PS4DRM.ContentGetMountPoint("DLC1", out string mountpoint));
        Assert.Null(mountpoint);
        Assert.False(PS4DRM.ContentClose("/addcont0"));
    }

    [Fact]
    public void CheckerboardRendering()
    {
        var depth = new RenderTexture();
#pragma warning disable 618
        // Suppressing warning 618 lets the test call the obsolete overload that takes a depth
        // buffer.
        UnityEngine.PS4.RenderSettings.InitializeCheckerboard(depth.depthBuffer);
#pragma warning restore 618
        UnityEngine.PS4.RenderSettings.InitializeCheckerboard(depth, 0);
        UnityEngine.PS4.RenderSettings.StartCheckerboard(UnityEngine.PS4.RenderSettings.CheckerboardFlags.Temporal, 1);
        UnityEngine.PS4.RenderSettings.StopCheckerboard();
        UnityEngine.PS4.RenderSettings.DisableDepthBufferCompression(depth);
        UnityEngine.PS4.RenderSettings.ShutdownCheckerboard();
        // A null render texture must surface as NullReferenceException.
        Assert.Throws<NullReferenceException>(() => UnityEngine.PS4.RenderSettings.DisableDepthBufferCompression(null));
    }
}
