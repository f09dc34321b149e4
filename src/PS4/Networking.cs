/*
 * Exposes process-wide PS4 network and HTTP settings as static properties whose getters and
 * setters run in native engine code, so no value is stored on the managed side. HTTPS behaviour is
 * set by combining HttpsFlags bits into httpsFlags. Certificate files are registered one path at a
 * time with AddCertificatePath, each tagged with an HttpCertificate usage, and ClearCertificates
 * is the only other certificate call. The class has no instance members.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace UnityEngine.PS4
{
	public sealed class Networking
	{
		public static extern bool enableUDPP2P { [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] get; [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] set; }

		public static extern int NpSignalingPort { [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] get; [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] set; }

		public static extern bool httpAuthEnabled { [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] get; [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] set; }

		public static extern int httpPoolSize { [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] get; [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] set; }

		public static extern int httpSslPoolSize { [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] get; [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] set; }

		public static extern int httpNetPoolSize { [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] get; [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] set; }

		/// <summary>
		/// Each member is a single bit, so options combine with bitwise OR; for example
		/// ServerVerify | CnCheck | Sni gives 0x85. Testing one option needs (httpsFlags &amp;
		/// CnCheck) != 0, not an equality check.
		/// </summary>
		[FlagsAttribute]
		public enum HttpsFlags
		{
			ServerVerify = 0x00000001 ,
			ClientVerify = 0x00000002 ,
			CnCheck = 0x00000004 ,
			NotAfterCheck = 0x00000008 ,
			NotBeforeCheck = 0x00000010 ,
			KnownCaCheck = 0x00000020 ,
			SessionReuse = 0x00000040 ,
			Sni = 0x00000080 ,
		}

		public static extern HttpsFlags httpsFlags { [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] get; [MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator] set; }

		/// <summary>
		/// Tells AddCertificatePath what kind of data the given file holds; the int values reach
		/// native code unchanged, so renumbering them changes what native code receives.
		/// </summary>
		public enum HttpCertificate
		{
			RootCA = 0 ,
			Client = 1 ,
			PrivateKey = 2 ,
		}

		/// <summary>
		/// The path string and usage go straight to native code; nothing on the managed side checks
		/// for a null or missing path.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		public static extern void AddCertificatePath ( string CertificatePath , HttpCertificate usage ) ;


		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		public static extern void ClearCertificates ( ) ;
	}
}
