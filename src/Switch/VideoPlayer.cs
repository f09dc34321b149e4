/*
 * Keeps a placeholder VideoPlayer type whose Obsolete error redirects callers to
 * SwitchVideoPlayer; none of its methods plays anything, and each returns a fixed value.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;
using UnityEngine.Bindings;
using UnityEngine.Scripting.APIUpdating;
using UnityEngine.Rendering;

namespace UnityEngine.Switch
{
[Obsolete("VideoPlayer has been deprecated. Use SwitchVideoPlayer instead (UnityUpgradable) -> SwitchVideoPlayer", true)]
public sealed class VideoPlayer
{
    public enum Event
    {
        None,
        Created,
        EndOfStream,
    }

    public delegate void MovieEventDelegate(int eventtype);
    public static event MovieEventDelegate OnMovieEvent;

    public enum ContainerType
    {
        Unknown = 0,
        Mpeg4,
        Matroska,
        WebM,
        Ogg,
    }

    public VideoPlayer(MovieEventDelegate on_movie_event = null, bool fire_created_event = false)
    {
        // Both arguments are ignored, and the shared static OnMovieEvent is cleared, so
        // constructing any instance drops handlers that were added earlier.
        OnMovieEvent = null;
    }

    public bool Play(string path)
    {
        // Reports success without looking at the path.
        return true;
    }

    public bool IsPlaying()
    {
        return false;
    }

    public bool IsPaused()
    {
        return false;
    }

    public bool JumpTo(float sec)
    {
        return true;
    }

    public float GetCurrentTime()
    {
        return 0f;
    }

    public float GetVideoLength()
    {
        return 0f;
    }

    /// <summary>
    /// Returns a zero vector whatever allocated size is passed.
    /// </summary>
    public Vector4 GetCurrentUV(int allocated_width, int allocated_height)
    {
        return new Vector4(0f, 0f, 0f, 0f);
    }
}
}
