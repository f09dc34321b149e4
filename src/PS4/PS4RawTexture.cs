/*
 * Wraps native texture data: Create hands raw texture and sampler pointers plus a numeric type to
 * native code, and GetTexture returns the resulting engine Texture. Unlike PS4ImageStream it has
 * no finalizer, and type is a plain int with no enum.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace UnityEngine.PS4
{
	public sealed class PS4RawTexture
	{
		/// <summary>
		/// Set only by the IntPtr constructor; the parameterless constructor leaves it as
		/// IntPtr.Zero.
		/// </summary>
		internal IntPtr m_stream;

		public PS4RawTexture(IntPtr stream)
		{
			m_stream = stream;
		}

		public PS4RawTexture()
		{
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		private extern void Create_INTERNAL(System.IntPtr rawTexData, System.IntPtr rawSamplrData, int type);

		public void Create(System.IntPtr rawTexData, System.IntPtr rawSamplrData, int type)
		{
			Create_INTERNAL(rawTexData, rawSamplrData, type);
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), GeneratedByOldBindingsGenerator]
		private extern Texture GetTexture_INTERNAL();
		
		public Texture GetTexture()
		{
			return GetTexture_INTERNAL();
		}
	}
}
