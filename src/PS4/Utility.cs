/*
 * Gathers static queries and controls for the PS4 system: boot and user information, CPU and GPU
 * details, video output modes, remote play, file system paths, storage space and debug tickers.
 * Almost every member is an InternalCall into native engine code, so the managed class holds only
 * enums, plain structs and two events. Native code pushes system changes back through the
 * RequiredByNativeCode methods FireSystemServiceFlagEvent and FireSystemServiceEvent, which
 * convert raw ints to enum values and raise onSystemServiceFlagEvent and onSystemServiceEvent.
 * Calls that return an int status leave checking that status to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Scripting;

namespace UnityEngine.PS4
{
	public sealed class Utility
	{
		/// <summary>
		/// Title ID
		/// </summary>
		public static extern string titleId { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Service ID
		/// </summary>
		public static extern string serviceId { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Boot Attribute
		/// </summary>
		public static extern int bootAttribute { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// System UI availability
		/// </summary>
		public static extern bool isSystemUiOverlaid { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Specify whether Background execution is enabled
		/// </summary>
		public static extern bool isInBackgroundExecution { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Values are implicit, 0 through 4 in declaration order. FireSystemServiceFlagEvent casts
		/// native ints straight to this type, so inserting or reordering members changes which flag
		/// a native index maps to.
		/// </summary>
		public enum SystemServiceFlag
		{
			SystemUiOverlaid,
			InBackgroundExecution,
			CpuMode7CpuNormal,
			GameLiveStreamingOnAir,
			OutOfVrPlayArea
		};

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern bool GetSystemServiceStatusFlag ( SystemServiceFlag flagindex ) ;

		public delegate void SystemServiceFlagEventDelegate ( SystemServiceFlag flagindex , bool newValue ) ;

		/// <summary>
		/// Raised only by FireSystemServiceFlagEvent; the null initializer just states the default
		/// of no subscribers.
		/// </summary>
		public static event SystemServiceFlagEventDelegate onSystemServiceFlagEvent = null ;

		/// <summary>
		/// Native code passes the flag as an int index and the new state as an int, with any
		/// nonzero value meaning true; for example (1, 2) raises InBackgroundExecution with
		/// newValue true. With no subscribers the call does nothing.
		/// </summary>
		[RequiredByNativeCode]
		private static void FireSystemServiceFlagEvent ( int flagIndex , int newValue )
		{
			if ( onSystemServiceFlagEvent != null )
			{
				onSystemServiceFlagEvent ( ( SystemServiceFlag ) flagIndex , newValue != 0 ) ;
			}
		}

		/// <summary>
		/// Each value is 0x100 &lt;&lt; 20, which is 0x10000000, ORed with a low event number;
		/// ON_RESUME is 0x10000000 and URL_OPEN is 0x10000006. The low part of OPEN_SHARE_MENU,
		/// 0x30000000, already contains the 0x10000000 bit, so its value is simply 0x30000000.
		/// </summary>
		public enum sceSystemServiceEventType
		{
			ON_RESUME = ( 0x100 << 20 | 0x00000000 ) ,
			GAME_LIVE_STREAMING_STATUS_UPDATE = ( 0x100 << 20 | 0x00000001 ) ,
			SESSION_INVITATION = ( 0x100 << 20 | 0x00000002 ) ,
			ENTITLEMENT_UPDATE = ( 0x100 << 20 | 0x00000003 ) ,
			GAME_CUSTOM_DATA = ( 0x100 << 20 | 0x00000004 ) ,
			DISPLAY_SAFE_AREA_UPDATE = ( 0x100 << 20 | 0x00000005 ) ,
			URL_OPEN = ( 0x100 << 20 | 0x00000006 ) ,
			LAUNCH_APP = ( 0x100 << 20 | 0x00000007 ) ,
			APP_LAUNCH_LINK = ( 0x100 << 20 | 0x00000008 ) ,
			ADDCONTENT_INSTALL = ( 0x100 << 20 | 0x00000009 ) ,
			RESET_VR_POSITION = ( 0x100 << 20 | 0x0000000A ) ,
			JOIN_EVENT = ( 0x100 << 20 | 0x0000000B ) ,
			PLAYGO_LOCUS_UPDATE = ( 0x100 << 20 | 0x0000000C ) ,
			OPEN_SHARE_MENU = ( 0x100 << 20 | 0x30000000 ) ,
		}

		public delegate void SystemServiceEventDelegate ( sceSystemServiceEventType type ) ;

		public static event SystemServiceEventDelegate onSystemServiceEvent = null ;

		/// <summary>
		/// The int from native code is cast without a range check, so an event number missing from
		/// sceSystemServiceEventType still reaches handlers as an unnamed enum value instead of
		/// throwing.
		/// </summary>
		[RequiredByNativeCode]
		private static void FireSystemServiceEvent ( int eventType )
		{
			if ( onSystemServiceEvent != null )
			{
				onSystemServiceEvent ( ( sceSystemServiceEventType ) eventType ) ;
			}
		}

		/// <summary>
		/// Values are not contiguous: 2 to 4 have no name, so a switch over cpuMode needs a default
		/// branch.
		/// </summary>
		public enum KernelCpuMode
		{
			KERNEL_CPUMODE_6CPU = 0 ,
			KERNEL_CPUMODE_7CPU_LOW = 1 ,
			KERNEL_CPUMODE_7CPU_NORMAL = 5 ,
		}

		public static extern KernelCpuMode cpuMode { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Specify whether the application is running in NEO mode
		/// </summary>
		public static extern bool neoMode { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Eight single-bit LED flags. gpo reads and writes the whole mask, so setting one LED
		/// while keeping the others is gpo |= Led3, and Led0 | Led2 is 5.
		/// </summary>
		[FlagsAttribute]
		public enum Gpo
		{
			Led0 = 0x00000001 ,
			Led1 = 0x00000002 ,
			Led2 = 0x00000004 ,
			Led3 = 0x00000008 ,
			Led4 = 0x00000010 ,
			Led5 = 0x00000020 ,
			Led6 = 0x00000040 ,
			Led7 = 0x00000080 ,
		}

		public static extern Gpo gpo { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] set; }

		public static extern bool validateOnSubmit { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Both id and the returned int are passed through as plain ints, and nothing on the
		/// managed side validates id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int GetApplicationParameter ( int id ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int GetSystemOverridesBGM ( ) ;

		public enum SystemLanguage
		{
			JAPANESE = 0 ,
			ENGLISH_US = 1 ,
			FRENCH = 2 ,
			SPANISH = 3 ,
			GERMAN = 4 ,
			ITALIAN = 5 ,
			DUTCH = 6 ,
			PORTUGUESE_PT = 7 ,
			RUSSIAN = 8 ,
			KOREAN = 9 ,
			CHINESE_T = 10 ,
			CHINESE_S = 11 ,
			FINNISH = 12 ,
			SWEDISH = 13 ,
			DANISH = 14 ,
			NORWEGIAN = 15 ,
			POLISH = 16 ,
			PORTUGUESE_BR = 17 ,
			ENGLISH_GB = 18 ,
			TURKISH = 19 ,
			SPANISH_LA = 20 ,
			ARABIC = 21 ,
			FRENCH_CA = 22 ,
			CZECH = 23 ,
			HUNGARIAN = 24 ,
			GREEK = 25 ,
			ROMANIAN = 26 ,
			THAI = 27 ,
			VIETNAMESE = 28 ,
			INDONESIAN = 29 ,
		}

		/// <summary>
		/// System Language
		/// </summary>
		public static extern SystemLanguage systemLanguage { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern uint sdkVersion { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern int initialUserId { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Unlike initialUserId, which is read-only, this value can also be set.
		/// </summary>
		public static extern int primaryUserId { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] set; }

		public static extern float systemServiceDisplaySafeAreaRatio { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern int videoOutPortHandle { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// Bit flags with 8 left unused. A result from GetVideoOutDeviceCapability may combine
		/// several of them; for example YUV | BT2020_PQ is 129.
		/// </summary>
		[FlagsAttribute]
		public enum VideoOutDeviceCapability
		{
			YUV                    = 1 ,
			XVYCC                  = 2 ,
			S3DFramePacking59_94hz = 4 ,
			VRView59_94hz          = 16 ,
			VRView119_88hz         = 32 ,
			VRView89_91hz          = 64 ,
			BT2020_PQ              = 128 ,
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern VideoOutDeviceCapability GetVideoOutDeviceCapability ( int PortHandle ) ;

		public enum VideoOutPixelFormat
		{
			Regular          = 0x00000000 ,
			ExtendedAccuracy = 0x00000001 ,
			SuperAccuracy    = 0x00000002 ,
			HDR              = 0x00000003 ,
		}

		/// <summary>
		/// The byte underlying type sets this field's width inside VideoOutMode, which native code
		/// reads and writes by reference. Changing it, or the ulong base of the refresh rate and
		/// resolution enums, changes the struct layout.
		/// </summary>
		public enum VideoOutSignalEncoding : byte
		{
			Unknown = 0x00 ,
			RGB444  = 0x01 ,
			YUV444  = 0x02 ,
			YUV422  = 0x03 ,
			Any     = 0xFF ,
		}

		public enum VideoOutSignalRange : byte
		{
			Unknown = 0x00 ,
			Limited = 0x01 ,
			Full    = 0x02 ,
			Any     = 0xFF ,
		}

		public enum VideoOutColorDepth : byte
		{
			DepthUnknown = 0x00 ,
			Depth24BPP   = 0x18 ,
			Depth30BPP   = 0x1E ,
			Depth36BPP   = 0x24 ,
			DepthAny     = 0xFF ,
		}

		public enum VideoOutColorimetry : byte
		{
			Unknown    = 0x00 ,
			SRGB       = 0x01 ,
			CERGB      = 0x02 ,
			YCBCR      = 0x03 ,
			YCBCR601   = 0x04 ,
			YCBCR709   = 0x05 ,
			XVYCC      = 0x06 ,
			XVYCC601   = 0x07 ,
			XVYCC709   = 0x08 ,
			BT2020     = 0x09 ,
			RGB2020    = 0x0A ,
			YCBCR2020  = 0x0B ,
			BT2020_PQ  = 0x0C ,
			RGB2020_PQ = 0x0D ,
			YCBCR2020_PQ = 0x0E ,
			Any        = 0xFF ,
		}

		/// <summary>
		/// Values are not in rate order, and RateAny sets all 64 bits, which is why the base type
		/// is ulong.
		/// </summary>
		public enum VideoOutRefreshRate : ulong
		{
			RateUnknown  = 0x00 ,
			Rate23_98hz  = 0x01 ,
			Rate50hz     = 0x02 ,
			Rate59_94hz  = 0x03 ,
			Rate89_91hz  = 0x23 ,
			Rate119_88hz = 0x0D ,
			RateAny      = 0xFFFFFFFFFFFFFFFF ,
		}

		/// <summary>
		/// The Any members need the full 64 bits of the ulong base type; the low values each name
		/// one resolution.
		/// </summary>
		public enum VideoOutResolution : ulong
		{
			ResolutionUnknown             = 0x00 ,
			Resolution480I                = 0x01 ,
			Resolution480IWidescreen      = 0x02 ,
			Resolution576I                = 0x03 ,
			Resolution576IWidescreen      = 0x04 ,
			Resolution480P                = 0x05 ,
			Resolution480PWidescreen      = 0x06 ,
			Resolution576P                = 0x07 ,
			Resolution576PWidescreen      = 0x08 ,
			Resolution720P                = 0x09 ,
			Resolution1080I               = 0x0A ,
			Resolution1080P               = 0x0B ,
			Resolution720PS3DFramePacking = 0xA0 ,
			Resolution1080PVRView         = 0xE1 ,
			ResolutionAnyS3D              = 0xFFFFFFFF81FFFFFF ,
			ResolutionAnyVRView           = 0xFFFFFFFFC1FFFFFF ,
			ResolutionAny                 = 0xFFFFFFFFFFFFFFFF ,
		}

		/// <summary>
		/// Passed by out and ref to native calls. A C# struct with no layout attribute is laid out
		/// sequentially, so field order and each enum's base type decide what native code sees;
		/// reordering fields changes that. No managed code here fills in size.
		/// </summary>
		public struct VideoOutMode
		{
			public int                  size ;
			public VideoOutSignalEncoding signalEncoding ;
			public VideoOutSignalRange  signalRange ;
			public VideoOutColorimetry  colorimetry ;
			public VideoOutColorDepth   depth ;
			public VideoOutRefreshRate  refreshRate ;
			public VideoOutResolution   resolution ;
			public VideoOutContentType  contentType ;
		}

		public enum VideoOutContentType : byte
		{
			Unknown  = 0x00 ,
			Graphics = 0x01 ,
			Photo    = 0x02 ,
			Cinema   = 0x03 ,
			Game     = 0x04 ,
			Any      = 0xFF ,
		}

		/// <summary>
		/// Fills mode through the out parameter and returns an int status, which should be checked
		/// before mode is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int GetRequestedVideoOutMode ( out VideoOutMode mode ) ;

		/// <summary>
		/// Takes mode by ref, so a struct read with GetRequestedVideoOutMode can be edited and
		/// passed back together with a port handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int SetRequestedVideoOutMode ( int handle , ref VideoOutMode mode ) ;


		/// <summary>
		/// Filled through the out parameter of GetVideoOutResolutionStatus, so the same layout rule
		/// as VideoOutMode applies to its field order and types.
		/// </summary>
		public struct VideoOutResolutionStatus
		{
			public uint fullWidth ;
			public uint fullHeight ;
			public uint paneWidth ;
			public uint paneHeight ;
			public VideoOutRefreshRate refreshRate ;
			public float screenSizeInInch ;
			public ushort flags;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int GetVideoOutResolutionStatus ( int handle , out VideoOutResolutionStatus status ) ;

		public enum SystemServiceRenderingMode
		{
			Base = 0 ,
			NeoHighResolution = 1 ,
			NeoEnhancedFullHD = 2 ,
			NeoFullHD = 3 ,
		}

		/// <summary>
		/// Still bound to native code but marked Obsolete, so every call site gets a compiler
		/// warning.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		[Obsolete("This function has been removed.")]
		public static extern void SetSystemServiceRenderingMode ( SystemServiceRenderingMode renderingMode ) ;

		/// <summary>
		/// Always throws NotSupportedException; nothing returns a rendering mode.
		/// </summary>
		[Obsolete("This function has been removed.")]
		public static SystemServiceRenderingMode GetSystemServiceRenderingMode()
		{
			throw new System.NotSupportedException("RenderingMode API is deprecated on this platform and is no longer available");
		}

		/// <summary>
		/// GPU core clock frequency (Hz)
		/// </summary>
		public static extern long gpuCoreClockFrequency { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// The number of SEs (Shader Engines) within GPU
		/// </summary>
		public static extern int numShaderEngines { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// The number of TCCs (Texture Cache Controllers) within GPU
		/// </summary>
		public static extern int numTccUnits { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		/// <summary>
		/// The number of IAs (Input Assemblers) within GPU
		/// </summary>
		public static extern int numIaUnits { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern int videoOutFullWidth { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern int videoOutFullHeight { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern int videoOutPaneWidth { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern int videoOutPaneHeight { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern VideoOutPixelFormat videoOutPixelFormat { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern void HideStartupImage ( ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int RemoteplayApprove ( ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int RemoteplayProhibit ( ) ;

		/// <summary>
		/// Passed to RemoteplayProhibitStreaming; OFF is 0 and ON is 1, and those ints reach native
		/// code unchanged.
		/// </summary>
		public enum SceRemoteplayStreamingProhibition
		{
			OFF = 0,
			ON = 1
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int RemoteplayProhibitStreaming ( SceRemoteplayStreamingProhibition mode ) ;

		public enum RemoteplayConnectionStatus
		{
			DISCONNECT = 0,
			CONNECT = 1
		}
		/// <summary>
		/// Writes the connection state for userId through status and returns an int code, which
		/// should be checked before status is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int RemoteplayGetConnectionStatus( int userId , out RemoteplayConnectionStatus status ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern void SetMemoryTickerOutput ( bool val ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern void SetFPSTickerOutput ( bool val ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int ExitAndStartNewProject ( string newExecutablePath , string newExecutableArguments ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern string GetFileSystemRoot();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern string GetLauncherPath();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern string GetLauncherArguments ( ) ;

		/// <summary>
		/// src, dst, type and order pass straight to native code; their allowed values are not
		/// checked on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int SetFileSystemOverlay ( string src , string dst , int type , int order ) ;


		public static extern long TemporaryDataAvailableSpace { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }

		public static extern long PersistantDataAvailableSpace { [MethodImpl(MethodImplOptions.InternalCall)] [GeneratedByOldBindingsGenerator] get; }


		/// <summary>
		/// Stop and start form a pair around one capture, and each returns an int status from
		/// native code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int RazorCpuStopCapture ( ) ;

		[MethodImpl(MethodImplOptions.InternalCall)]
		[GeneratedByOldBindingsGenerator]
		public static extern int RazorCpuStartCapture ( ) ;
	}
}
