/*
 * Wraps a native image handle for Switch video frames. A caller either passes an existing handle
 * to the constructor or calls Create with a size and format, then reads the engine-side Texture
 * through GetTexture. The work happens in internal engine calls, and the finalizer calls
 * Destroy_INTERNAL when the object is collected.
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
// Keep in sync with nx::TextureFormat
// Only a subset of the formats are available here
public sealed class SwitchFMVTexture
{
    public enum Type
    {
        R8 = 1,
        R8G8,
    };

    [MethodImpl(MethodImplOptions.InternalCall)]
    [ThreadAndSerializationSafe()]
    [GeneratedByOldBindingsGenerator]
    extern void Destroy_INTERNAL();

    internal IntPtr m_image;

    [MethodImpl(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    extern void Create_INTERNAL(int width, int height, int type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    extern Texture GetTexture_INTERNAL();

    public SwitchFMVTexture(IntPtr image)
    {
        m_image = image;
    }

    public SwitchFMVTexture()
    {
    }

    ~SwitchFMVTexture()
    {
        Destroy_INTERNAL();
    }

    public void Create(int width, int height, Type type)
    {
        // The enum crosses to native code as its integer value, so R8 arrives as 1 and R8G8 as 2.
        Create_INTERNAL(width, height, (int)type);
    }

    public Texture GetTexture()
    {
        return GetTexture_INTERNAL();
    }
}
}
