/*
 * Exposes Xbox One engine services as static members that mostly forward to internal calls.
 * Threading, network, build, player-prefs, graphics and hardware queries each live in their own
 * class. The main-thread helpers run the callback at once on the calling thread. The two
 * IEnumerator helpers call back when first advanced and then end without yielding a value.
 * Graphics and Hardware wrap private getters and setters in properties, so each read or write goes
 * to the engine again.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine.Bindings;
using UnityEngine.Scripting;

namespace UnityEngine.XboxOne
{
    public sealed class Threads
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [ThreadAndSerializationSafe]
        [GeneratedByOldBindingsGenerator]
        public extern static bool RunningOnUnityMainThread();

        public delegate void Callback();

        /// <summary>
        /// Calls cb straight away on whatever thread calls this. waitUntilDone is not read, and a
        /// null cb throws NullReferenceException.
        /// </summary>
        public static void InvokeOnUnityMainThread(Callback cb, bool waitUntilDone)
        {
            cb();
        }

        /// <summary>
        /// Behaves like InvokeOnUnityMainThread but returns true once cb completes; any exception
        /// from cb propagates instead of producing false.
        /// </summary>
        public static bool TryInvokeOnUnityMainThread(Callback cb, bool waitUntilDone)
        {
            cb();
            return true;
        }
    }

    public sealed class Network
    {
        /// <summary>
        /// Native entry point behind every Connect overload; the attribute records an empty-string
        /// default for password.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern static private NetworkConnectionError Internal_XboxOneConnect_ConnectToSingleIP(IntPtr SecureTunnel, string IP, int remotePort, int localPort, [UnityEngine.Internal.DefaultValue("\"\"")] string password);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static NetworkConnectionError InitializeServer(string templateName, int connections, int listenPort);

        public delegate void OnNetworkInterfaceInitialized(NetworkConnectivityLevel level);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static bool CheckNetworkConnectivityLevelIsAtLeast(NetworkConnectivityLevel level);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static NetworkConnectivityLevel GetNetworkConnectivityLevel();

        /// <summary>
        /// Internal, so code outside this assembly cannot create instances; every public member is
        /// static.
        /// </summary>
        internal Network()
        { }

        /// <summary>
        /// Overload for callers with no password; it passes an empty string to the four-argument
        /// Connect.
        /// </summary>
        [UnityEngine.Internal.ExcludeFromDocs]
        public static NetworkConnectionError Connect(System.IntPtr SecureTunnel, string IP, int remotePort)
        {
            string password = "";
            return Connect(SecureTunnel, IP, remotePort, password);
        }

        /// <summary>
        /// Forwards to the native call with localPort fixed at 0. Callers cannot choose a local
        /// port here.
        /// </summary>
        public static NetworkConnectionError Connect(System.IntPtr SecureTunnel, string IP, int remotePort, [UnityEngine.Internal.DefaultValue("\"\"")]  string password)
        {
            return Internal_XboxOneConnect_ConnectToSingleIP(SecureTunnel, IP, remotePort, 0, password);
        }

        /// <summary>
        /// Private overload that supplies an empty password to the five-argument native call.
        /// </summary>
        [UnityEngine.Internal.ExcludeFromDocs]
        static private NetworkConnectionError Internal_XboxOneConnect_ConnectToSingleIP(System.IntPtr SecureTunnel, string IP, int remotePort, int localPort)
        {
            string password = "";
            return Internal_XboxOneConnect_ConnectToSingleIP(SecureTunnel, IP, remotePort, localPort, password);
        }

        /// <summary>
        /// Iterator bodies run lazily, so callback receives the current level only when the
        /// enumerator is first advanced, for example when run as a coroutine, not when this method
        /// returns. A null callback makes that first step simply finish.
        /// </summary>
        public static IEnumerator NotifyOfNetworkInitializationAsync(OnNetworkInterfaceInitialized callback)
        {
            if (callback != null)
                callback(GetNetworkConnectivityLevel());

            yield break;
        }
    }

    public sealed class Build
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static string GetXDKName();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static int GetXDKVersion();
    }

    public sealed class PlayerPrefs
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void Initialize();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static bool WillPlayerPrefsBlock();

        public delegate void OnPlayerPrefsInitialized();

        /// <summary>
        /// Internal for the same reason as the Network constructor: the class is only used through
        /// its static members.
        /// </summary>
        internal PlayerPrefs()
        { }

        /// <summary>
        /// Does not call Initialize; on its first step it only invokes callback, if one was given,
        /// and ends.
        /// </summary>
        public static IEnumerator InitializeAsync(OnPlayerPrefsInitialized callback)
        {
            if (callback != null)
                callback();

            yield break;
        }
    }

    public static class Graphics
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private float GetCurrentPaperWhiteNits();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private void SetCurrentPaperWhiteNits(float value);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private int GetRenderAsLDR();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private void SetRenderAsLDR(int value);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private float GetMaxBrightnessOfTV();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private void SetMaxBrightnessOfTV(float value);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private bool DisplayInHDR();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private long GetGpuCoreClockFrequency();

        /// <summary>
        /// Every get and set goes through the engine; nothing is cached on the managed side.
        /// </summary>
        public static float currentPaperWhiteNits
        {
            get { return GetCurrentPaperWhiteNits(); }
            set { SetCurrentPaperWhiteNits(value); }
        }
        /// <summary>
        /// Exposed as an int, not a bool, and passed through unchanged.
        /// </summary>
        public static int renderAsLDR
        {
            get { return GetRenderAsLDR(); }
            set { SetRenderAsLDR(value); }
        }
        public static float maxBrightnessOfTV
        {
            get { return GetMaxBrightnessOfTV(); }
            set { SetMaxBrightnessOfTV(value); }
        }
        /// <summary>
        /// Read-only, like gpuCoreClockFrequency below; neither has a setter.
        /// </summary>
        public static bool displayInHDR
        {
            get { return DisplayInHDR(); }
        }
        public static long gpuCoreClockFrequency
        {
            get { return GetGpuCoreClockFrequency(); }
        }
    }

    public static class Hardware
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern static private HardwareVersion GetHardwareVersion();

        public static HardwareVersion version
        {
            get { return GetHardwareVersion(); }
        }
    }
} // namespace
