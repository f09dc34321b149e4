/*
 * Exercises the Wii U, PS4, Xbox One, Switch and WebGL bindings from one entry point. Each
 * platform block reads device or system values and prints them, and some blocks write a setting
 * and then read it back. Several blocks attach lambdas to static events, and those handlers stay
 * on the static classes after Main returns. None of the handlers capture locals, so each one
 * prints only what its event passes in.
 */
using System;
using UnityEngine;
using UnityEngine.PS4;
using UnityEngine.WiiU;
using UnityEngine.XboxOne;

// A game script: reads input and system values on each console and listens for the engine's
// notifications, which the engine delivers once Main has returned.
static class Program
{
    /// <summary>
    /// Returns 0 on its only path; an exception from any binding ends Main before the later
    /// platform blocks run.
    /// </summary>
    static int Main()
    {
        // Wii U
        var pad = GamePad.access;
        var state = pad.state;
        Console.WriteLine("Wii U GamePad: button 0x8000 held {0}, left stick ({1}, {2}), battery {3}",
            state.IsPressed((GamePadButton)0x8000), state.lStick.x, state.lStick.y, state.batteryLevel);
        var remote = Remote.Access(1);
        // Probe gives its result as the return value and the device type through the out variable,
        // which is declared inline and printed on the next line.
        var probe = remote.Probe(out RemoteDevType type);
        Console.WriteLine("Wii U Remote 1: hold 0x{0:x}, probe {1}, device type {2}", remote.state.hold, probe, type);
        Core.tvSource = 1;
        Console.WriteLine("Wii U TV source {0}, GamePad screen {1}x{2}", Core.tvSource, Core.GetScreenWidth(DisplayIndex.GamePad), Core.GetScreenHeight(DisplayIndex.GamePad));
        Console.WriteLine("Wii U auto connection result {0}", AutoConnection.Connect().value);
        Notification.OnSuspend += reason => Console.WriteLine("Wii U suspending: {0}", reason);

        // PS4
        var acc = PS4Input.PadGetLastAcceleration(0);
        Console.WriteLine("PS4 pad 0: connected {0}, acceleration ({1}, {2}, {3})", PS4Input.PadIsConnected(0), acc.x, acc.y, acc.z);
        Console.WriteLine("PS4 user 0: {0}", PS4Input.GetUsersDetails(0).userName);
        Console.WriteLine("PS4 title {0}, language {1}", Utility.titleId, Utility.systemLanguage);
        PS4PlayerPrefs.SetTitleStrings("Saved game", "Chapter 2", "Level 7");
        Console.WriteLine("PS4 save title: {0} / {1}", PS4PlayerPrefs.title, PS4PlayerPrefs.subTitle);
        var player = new PS4VideoPlayer();
        var luma = new PS4ImageStream();
        // The luma stream is created at 1920x1080 in R8 before Init receives it; the second stream
        // passed to Init is new and is never created here.
        luma.Create(1920, 1080, PS4ImageStream.Type.R8, 0);
        player.Init(luma, new PS4ImageStream());
        // C# evaluates arguments left to right, so Play starts the video before its length is
        // queried and before the luma texture is checked.
        Console.WriteLine("PS4 video: play {0}, length {1} ms, texture {2}", player.Play("/app0/intro.mp4", PS4VideoPlayer.Looping.None),
            player.GetVideoLength(), luma.GetTexture() != null ? "ready" : "missing");
        // The handler receives an int and casts it to the Event enum, so the print shows a name
        // where the enum defines one.
        PS4VideoPlayer.OnMovieEvent += e => Console.WriteLine("PS4 movie event: {0}", (PS4VideoPlayer.Event)e);
        var finder = new PS4DRM.DrmContentFinder();
        // The finder is passed by ref so the call can write back into this local.
        Console.WriteLine("PS4 add-on content found: {0}", PS4DRM.ContentFinderOpen(ref finder));

        // Xbox One
        Console.WriteLine("Xbox One: {0} gamepads, gamepad of key 350: {1}, pressed {2}", XboxOneInput.GetNumActiveGamepads(),
            XboxOneInput.GetGamepadIndexFromGamepadButton((XboxOneKeyCode)350), XboxOneInput.GetKey((XboxOneKeyCode)350));
        Console.WriteLine("Xbox One build: {0} {1}", Build.GetXDKName(), Build.GetXDKVersion());
        XboxOnePLM.OnSuspendingEvent += () => Console.WriteLine("Xbox One suspending");
        XboxOnePLM.OnResumingEvent += seconds => Console.WriteLine("Xbox One resumed after {0} s", seconds);

        // Switch and WebGL
        var movie = new UnityEngine.Switch.SwitchFMVTexture();
        // Create gives the movie texture its 1280x720 size and R8G8 format before GetTexture is
        // called on the next line.
        movie.Create(1280, 720, UnityEngine.Switch.SwitchFMVTexture.Type.R8G8);
        Console.WriteLine("Switch movie texture {0}", movie.GetTexture() != null ? "ready" : "missing");
        WebGLInput.captureAllKeyboardInput = true;
        Console.WriteLine("WebGL captures all keyboard input: {0}", WebGLInput.captureAllKeyboardInput);
        return 0;
    }
}
