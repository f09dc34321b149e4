/*
 * Keeps a placeholder FMVTexture type whose Obsolete error redirects callers to SwitchFMVTexture;
 * its constructors ignore their input and GetTexture always returns null.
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
[Obsolete("FMVTexture has been deprecated. Use SwitchFMVTexture instead (UnityUpgradable) -> SwitchFMVTexture", true)]
public sealed class FMVTexture
{
    public enum Type
    {
        R8 = 1,
        R8G8,
    };

    public FMVTexture(IntPtr image)
    {
    }

    public FMVTexture()
    {
    }

    public Texture GetTexture()
    {
        return null;
    }
}
}
