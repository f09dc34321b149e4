/*
 * Exposes a remote controller channel as a handle struct whose only field is the channel index;
 * nearly all work is done by internal calls into the engine's native runtime. Instance members act
 * on the channel named by m_Index. Static members such as status, Reset, the balance board calls,
 * the stick clamps and the mouse settings take no index, so they apply whichever handle is used.
 * Handles come from Access, and motionPlus hands out a MotionPlus carrying the same index. Several
 * calls return a RemoteError, and remote info is fetched by a request followed by separate reads.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;
using UnityEngineInternal;

namespace UnityEngine.WiiU
{
    public struct Remote
    {
        /// <summary>
        /// The implicit values are Disabled = 0 and Enabled = 1. The static status getter returns
        /// this enum, so it is one value for all channels rather than one per remote.
        /// </summary>
        public enum Status
        {
            Disabled,
            Enabled
        }
        
        /// <summary>
        /// The channel index is set once by the constructor. It is the struct's only field, so
        /// copies with the same index are interchangeable and nothing is cached on a handle.
        /// </summary>
        private int m_Index;

        /// <summary>
        /// Each read is a new internal call and the handle caches nothing, so read it once into a
        /// local when several fields are needed together.
        /// </summary>
        extern public RemoteState state
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public static Status status
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public RemoteDataFormat GetDataFormat();

        /// <summary>
        /// Reports its outcome as a RemoteError; GetDataFormat is the matching read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public RemoteError SetDataFormat(RemoteDataFormat dataFormat);

        /// <summary>
        /// The device type arrives through the out parameter, while the return value carries the
        /// call's RemoteError.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public RemoteError Probe(out RemoteDevType type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void Disconnect();

        /// <summary>
        /// This is static, like the other balance board members below, so it is one setting shared
        /// by all channels.
        /// </summary>
        extern public static bool allowBalanceBoard
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// The array goes to native code as it is, with no length check on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void SetBalanceBoardZeroValues(double[] average);

        extern public static bool balanceBoardCalibrating
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static RemoteError ControlBalanceBoard(BalanceBoardCommand command);

        /// <summary>
        /// Four pairs follow: Pos, Hori, Dist and Acc. Each takes a play radius and sensitivity
        /// plus a RemotePlayMode, and all act per channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetPosParam(float play_radius, float sensitivity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetPosPlayMode(RemotePlayMode mode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetHoriParam(float play_radius, float sensitivity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetHoriPlayMode(RemotePlayMode mode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetDistParam(float play_radius, float sensitivity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetDistPlayMode(RemotePlayMode mode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetAccParam(float play_radius, float sensitivity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetAccPlayMode(RemotePlayMode mode);

        /// <summary>
        /// Both arguments are in seconds, as their names state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetButtonRepeat(float delay_sec, float pulse_sec);

        /// <summary>
        /// This is per channel, unlike the static sensorBarPosition below.
        /// </summary>
        extern public float sensorHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// Returns an int rather than a RemoteError, and the managed side passes it through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public int CalibrateDPD();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void EnableDPD();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void DisableDPD();

        extern public bool aimingModeEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public static SensorBarPosition sensorBarPosition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        /// <summary>
        /// The call itself does not return the info. The outcome and data are read afterwards
        /// through asyncCommandFinished, asyncCommandResult and remoteInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public RemoteError RequestRemoteInfo();

        extern public bool asyncCommandFinished
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public RemoteError asyncCommandResult
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public RemoteInfo remoteInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public bool motorRumble
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// bits is passed alongside the array; managed code does not derive it from data.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void PlayRumblePattern(byte[] data, int bits);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void StopRumblePattern();

        extern public bool rumblePatternPlaying
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public bool motorPlaybackPaused
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public bool speakerActive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public float audioVolume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// This is static and takes no index, unlike MotionPlus.Reset, which is an instance call on
        /// one channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void Reset();

        /// <summary>
        /// Byte is System.Byte, which is why the file imports System.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void SetFSStickClamp(Byte min, Byte max);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void EnableStickCrossClamp();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void DisableStickCrossClamp();

        /// <summary>
        /// This private out/ref pair sits behind the static mouseSensitivity property at the end of
        /// the struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern private static void INTERNAL_get_mouseSensitivity(out Vector2 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern private static void INTERNAL_set_mouseSensitivity(ref Vector2 value);

        /// <summary>
        /// A static int with no range check on the managed side.
        /// </summary>
        extern public static int mouseController
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void SetMouseButtonMapping(int mouseButton, RemoteButton button);

        internal Remote(int index)
        {
            m_Index = index;
        }

        /// <summary>
        /// Any int is accepted. For example, Remote.Access(0) and new Remote(0) inside this
        /// assembly give equal handles, both with m_Index 0.
        /// </summary>
        public static Remote Access(int chan)
        {
            return new Remote(chan);
        }

        public MotionPlus motionPlus
        {
            // Builds a new MotionPlus on every read with this remote's index. So
            // Remote.Access(2).motionPlus holds m_Index 2, the same as MotionPlus.Access(2).
            get { return new MotionPlus(m_Index); }
        }

        public static Vector2 mouseSensitivity
        {
            // The local is passed unassigned via out and is returned with whatever native code
            // wrote into it.
            get { Vector2 value; INTERNAL_get_mouseSensitivity(out value); return value; }
            // The setter's value is passed by ref, so the shared static native setting reads the
            // caller's vector in place.
            set { INTERNAL_set_mouseSensitivity(ref value); }
        }
    }
}
