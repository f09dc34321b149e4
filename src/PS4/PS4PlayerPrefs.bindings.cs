/*
 * Gives scripts static access to PlayStation 4 player-preference settings. Every getter, setter
 * and method is an InternalCall, so the engine's native code carries out each read or write and no
 * managed field holds a value. The class declares no instance members, and all of its state lives
 * on the native side.
 */
using UnityEngine.Scripting;
using System.Runtime.CompilerServices;

namespace UnityEngine.PS4
{
    public sealed class PS4PlayerPrefs
    {
        /// <summary>
        /// Like every member here this is static, so one value is shared by all callers instead of
        /// being held per instance.
        /// </summary>
        extern public static int userId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// Takes three strings in the same order as the title, subTitle and detail properties
        /// declared below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void SetTitleStrings(string title, string subTitle, string detail);

        extern public static string title
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public static string subTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public static string detail
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        extern public static int userParam
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// The array goes straight to native code, and managed code makes no null or length check
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void LoadFromByteArray(byte[] bytes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static byte[] SaveToByteArray();
    }
}
