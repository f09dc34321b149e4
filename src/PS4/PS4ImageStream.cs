/*
 * Wraps a native image stream handle. Create sets up a stream with a given size and pixel Type,
 * Update pushes a new frame from raw memory, and GetTexture or GetTexture2D return an engine
 * Texture. Each public method casts the Type enum to int and forwards to a private InternalCall,
 * and the finalizer calls Destroy_INTERNAL when the wrapper is collected.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace UnityEngine.PS4
{
	public sealed class PS4ImageStream
	{
		/// <summary>
		/// Native handle, set only by the IntPtr constructor; the parameterless constructor leaves
		/// it as IntPtr.Zero.
		/// </summary>
		internal IntPtr m_stream;


		/// <summary>
		/// Numbering starts at 1, so default(Type), which is 0, names no format.
		/// </summary>
		public enum Type
		{
			YUV422 = 1,
			R16 = 2,
			R8 = 3,
			R8G8 = 4,
		}

		public PS4ImageStream(IntPtr stream)
		{
			m_stream = stream;
		}

		public PS4ImageStream()
		{
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), ThreadAndSerializationSafe, GeneratedByOldBindingsGenerator]
		private extern void Destroy_INTERNAL();

		/// <summary>
		/// Runs on the garbage collector's finalizer thread, which is why Destroy_INTERNAL carries
		/// ThreadAndSerializationSafe; there is no Dispose, so native release happens only when the
		/// object is collected.
		/// </summary>
		~PS4ImageStream()
		{
			Destroy_INTERNAL();
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		private extern void Create_INTERNAL(int width, int height, int type, int reserved);

		public void Create(int width, int height, PS4ImageStream.Type type, int reserved)
		{
			Create_INTERNAL(width, height, (int)type, reserved);
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		private extern void Update_INTERNAL(System.IntPtr rawdata, int width, int height, int type, int reserved);

		/// <summary>
		/// rawdata is a bare pointer with no length, so width, height and type are all that
		/// describe how much memory it covers; the buffer has to stay valid for the whole call.
		/// </summary>
		public void Update(System.IntPtr rawdata, int width, int height, PS4ImageStream.Type type, int reserved)
		{
			Update_INTERNAL(rawdata, width, height, (int)type, reserved);
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		private extern Texture GetTexture_INTERNAL();

		public Texture GetTexture()
		{
			return GetTexture_INTERNAL();
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		private extern Texture GetTexture2D_INTERNAL();

		public Texture GetTexture2D()
		{
			return GetTexture2D_INTERNAL();
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), ThreadAndSerializationSafe, GeneratedByOldBindingsGenerator]
		public extern void testfunction();
	}
}
