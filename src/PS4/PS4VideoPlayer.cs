/*
 * Drives PlayStation 4 video playback and DRM content access through engine-implemented
 * InternalCall members. Each PS4VideoPlayer gets a native pointer from Create_INTERNAL in its
 * constructor and stores it in m_VideoPlayer. Its properties and methods are instance
 * InternalCalls, and its finalizer calls Dispose. Native code reports playback state and timed
 * text by calling the static FireMovieEvent and FireMovieTimedTextEvent, which forward to static
 * events shared by all players. PS4DRM is a separate set of static calls that find, open, mount
 * and close entitled content, and it passes a DrmContentFinder by ref between the finder calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine.Scripting;

namespace UnityEngine.PS4
{
    // Provides an interface for video playback on PlayStation(R)4
    public sealed class PS4VideoPlayer
    {
        //Enums
        public enum Mode { FullscreenVideo, RenderToTexture }
        public enum Looping { None, Continuous }
        /// <summary>
        /// The values are explicit and not consecutive (0 and 3), so they pass to native code as
        /// these numbers; don't renumber the members or insert new ones.
        /// </summary>
        public enum MemoryType { WB_ONION = 0, WC_GARLIC = 3 };
        /// <summary>
        /// Each member has the same number as the matching VidState member, so an eventtype int
        /// from OnMovieEvent can be cast to either enum. For example, 0x00003 is STATE_PLAY here
        /// and PLAY in VidState.
        /// </summary>
        public enum Event { STATE_STOP = 0x00001, STATE_READY = 0x00002, STATE_PLAY = 0x00003, STATE_PAUSE = 0x00004, STATE_BUFFERING = 0x00005, TIMED_TEXT_DELIVERY = 0x00010, WARNING_ID = 0x00020, ENCRYPTION = 0x00030, DRM_ERROR = 0x00040 };
        /// <summary>
        /// Members take implicit values 0 to 3 in declaration order, so reordering them changes the
        /// numbers the videoDecoderType setter hands to native code.
        /// </summary>
        public enum VideoDecoderType { DEFAULT, RESERVED1, SOFTWARE, SOFTWARE2 };
        public enum VidState { STOP = 0x00001, READY = 0x00002, PLAY = 0x00003, PAUSE = 0x00004, BUFFERING = 0x00005, TIMED_TEXT_DELIVERY = 0x00010, WARNING_ID = 0x00020, ENCRYPTION = 0x00030, DRM_ERROR = 0x00040 };
        /// <summary>
        /// Members named with a multiple store that multiple times 100, and rewind values are
        /// negative. For example, Normal is 1 × 100 = 100, FF_8X is 8 × 100 = 800 and RW_16X is -16
        /// × 100 = -1600.
        /// </summary>
        public enum TrickSpeeds { Normal = 100, FF_2X = 200, FF_4X = 400, FF_8X = 800, FF_16X = 1600, FF_MAX = 3200, RW_8X = -800, RW_16X = -1600, RW_MAX = -3200 };
        public enum Performance { Default = 0, Optimal }

        //Structs
        [StructLayout(LayoutKind.Sequential)]
        public struct PlayParams
        {
            /// <summary>
            /// The declared Sequential layout makes field order part of this struct's layout, which
            /// PlayVideoEx receives, so keep the fields in this order.
            /// </summary>
            public Looping loopSetting;
            public Mode modeSetting;
            public string audioLanguage;
            public int audioStreamIndex;
            public string textLanguage;
            public int textStreamIndex;
            public float volume;   // The linear volume of the audio
            public bool autoPauseAtStart; // If true, playback will automatically pause as soon as the first frame is available
        };
        ///<summary>status line or timed text NotifySubtitleInfo size</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TimedText
        {
            public byte languageCode0;      /**< @brief A character represents the language code first letter of ISO 639-1 */
            public byte languageCode1;      /**< @brief A character represents the language code second letter of ISO 639-1 */
            public byte languageCode2;      /**< @brief A character represents the language code third letter of ISO 639-1 */
            public byte languageCode3;      /**< @brief A character represents the language code 4 letter (unused) */
            public ushort textSize;           /**< @brief size of the data returned via SCE_MOVIE_EVENT_DATA_STRING_BUF. The necessary buffer size is obtained by adding 1 to this. */
            public ushort fontSize;           /**< @brief font size (Only a subtitle is set. OpenType format other than a subtitle is 0.) */
            /// <summary>
            /// TextPosition is a struct, so it is stored inline in TimedText after fontSize, not as
            /// a reference.
            /// </summary>
            public TextPosition position;           /**< @brief display position (Only a subtitle is set. OpenType format other than a subtitle is 0.) */
        };

        ///<summary>position of player</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TextPosition
        {
            /// <summary>
            /// Worked example of the 10.6 split: 0x0A60 is 2656, 2656 &gt;&gt; 6 = 41 and 2656
            /// &amp; 63 = 32, so the position is 41 + 32/64 = 41.5. The integer part can reach at
            /// most 1023.
            /// </summary>
            public ushort top;    /**< @brief The most significant 10 bits represent an integer position, and the least significant 6 bits represent decimal places.*/
            public ushort left;   /**< @brief The most significant 10 bits represent an integer position, and the least significant 6 bits represent decimal places.*/
            public ushort bottom; /**< @brief The most significant 10 bits represent an integer position, and the least significant 6 bits represent decimal places.*/
            public ushort right;  /**< @brief The most significant 10 bits represent an integer position, and the least significant 6 bits represent decimal places.*/
        };

        //Properties
        extern public VidState playerState
        {
            // This property is read-only, and its value uses the same numbers as the Event enum.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        /// <summary>
        /// Length and CurrentTime are signed longs, while GetVideoLength and GetCurrentTime return
        /// ulong; each of the four is its own native call.
        /// </summary>
        extern public long Length
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public long CurrentTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        extern public Performance PerformanceLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int AudioThreadPriority
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public uint audioThreadAffinity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public MemoryType videoMemoryType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public VideoDecoderType videoDecoderType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public bool clearFrameOnTerminate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int demuxVideoBufferSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int cpuAffinityMask
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int cpuThreadPriority
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int decodePipelineDepth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int computePipeId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int computeQueueId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int enableInterlaced
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public int numOutputVideoFrameBuffers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        //Operators
        public PS4VideoPlayer()
        {
            // Create_INTERNAL is static, so it can run here before any instance member. No shown
            // code replaces the pointer it yields afterwards.
            m_VideoPlayer = Create_INTERNAL();
        }

        /// <summary>
        /// The finalizer runs on the garbage collector's finalizer thread, and Dispose is the
        /// member marked ThreadAndSerializationSafe, the attribute that lets an engine call be made
        /// off the main thread.
        /// </summary>
        ~PS4VideoPlayer()
        {
            Dispose();
        }

        // Explicitly release everything on Dispose
        [MethodImpl(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        extern public void Dispose();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private extern static void INTERNAL_CALL_Create_INTERNAL(out System.IntPtr value);

        /// <summary>
        /// Turns the out parameter of the native call into a return value, so the constructor can
        /// assign it in one expression.
        /// </summary>
        static private System.IntPtr Create_INTERNAL()
        {
            System.IntPtr result;
            INTERNAL_CALL_Create_INTERNAL(out result);
            return result;
        }

        /// <summary>
        /// The field is internal rather than private, so other code in this assembly can read the
        /// native pointer. The constructor is its only writer in the shown code.
        /// </summary>
        internal System.IntPtr m_VideoPlayer;

        //Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public bool Play(string path, Looping loop);

        /// <summary>
        /// PlayParams is a struct passed by value, so the native call receives a copy and cannot
        /// change the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public bool PlayVideoEx(string path, PlayParams monoParams);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void Stop();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public bool Pause();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public bool Resume();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetVolume(float volume);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public bool SetTrickSpeed(TrickSpeeds speed);

        /// <summary>
        /// The parameter is an unsigned millisecond count, as its name says, so a negative time
        /// cannot be expressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public bool JumpToTime(ulong jumpTimeMsec);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public ulong GetCurrentTime();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public ulong GetVideoLength();

        /// <summary>
        /// Fills all six out ints in one native call. The caller must supply a variable for each
        /// one, in the order l, r, t, b, w, h.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void GetVideoCropValues(out int l, out int r, out int t, out int b, out int w, out int h);

        /// <summary>
        /// Both parameters have the same type, so the compiler cannot catch swapped arguments; pass
        /// the luma stream first and the chroma stream second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void Init(PS4ImageStream lumaTexture, PS4ImageStream chromaTexture);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void Update();

        //Events
        public delegate void MovieEventDelegate(int eventtype);
        /// <summary>
        /// The event is static, so one subscriber list is shared by every PS4VideoPlayer. The
        /// handler receives only the int event value, not the player that raised it.
        /// </summary>
        public static event MovieEventDelegate OnMovieEvent;

        public delegate void MovieTimedTextEventDelegate(ulong timestamp, TimedText subs, string text);
        /// <summary>
        /// This event is shared in the same way as OnMovieEvent, and the TimedText struct arrives
        /// by value alongside the text string.
        /// </summary>
        public static event MovieTimedTextEventDelegate OnMovieTimedTextEvent;

        /// <summary>
        /// RequiredByNativeCode keeps this private method from being stripped so native code can
        /// call it; no shown managed code calls it.
        /// </summary>
        [RequiredByNativeCode]
        static void FireMovieEvent(int eventValue)
        {
            // Raising an event with no subscribers would throw NullReferenceException, so the call
            // is skipped when the list is empty.
            if (OnMovieEvent != null)
                OnMovieEvent(eventValue);
        }

        [RequiredByNativeCode]
        static void FireMovieTimedTextEvent(ulong timestamp, TimedText subs, string text)
        {
            if (OnMovieTimedTextEvent != null)
                OnMovieTimedTextEvent(timestamp, subs, text);
        }

    }

    /// <summary>
    /// A holder for static DRM entry points with no instance state; every call is marked
    /// ThreadAndSerializationSafe.
    /// </summary>
    public sealed class PS4DRM
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct DrmContentFinder
        {
            /// <summary>
            /// The Sequential layout fixes the order the native side fills: an int service label
            /// first, then a pointer to a label string.
            /// </summary>
            public int serviceLabel;
            /// <summary>
            /// The field is private, so only the native calls below, which take the struct by ref,
            /// can set it.
            /// </summary>
            System.IntPtr _entitlementLabel;
            
            /// <summary>
            /// The string is converted on every read and never cached. Marshal.PtrToStringAnsi
            /// returns null when the pointer is zero, as it is in a default-constructed finder.
            /// </summary>
            public string entitlementLabel { get { return Marshal.PtrToStringAnsi(_entitlementLabel); } }
        }
     
        /// <summary>
        /// Open, Next and Close all take the finder by ref, so whatever the native side writes into
        /// it stays in the caller's variable for the next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        extern public static bool ContentFinderOpen(ref DrmContentFinder finder);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        extern public static bool ContentFinderNext(ref DrmContentFinder finder);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        extern public static bool ContentFinderClose(ref DrmContentFinder finder);

        /// <summary>
        /// ContentOpen and ContentGetMountPoint take an entitlement label, which
        /// DrmContentFinder.entitlementLabel can supply. ContentClose takes the mount point string
        /// that ContentGetMountPoint returns through its out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        extern public static bool ContentOpen(string entitlementLabel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        extern public static bool ContentClose(string mountpoint);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        extern public static bool ContentGetMountPoint(string entitlementLabel, out string mountpoint);
    }
}
