using UnityEngine.Scripting;
using UnityEngine.Bindings;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
// Exposes WebGL input hijacking capabilities.
public sealed class WebGLInput
{
    // Enable this to capture keyboard input by default in the full page WebGL template.
    // If false, only in-canvas input is captured
    public static extern bool captureAllKeyboardInput 
    { 
        // Both accessors are implemented natively, and there is no managed backing field.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        get; 

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        set; 
    }

    /// <summary>
    /// Private, so no instances exist and only the static property is used.
    /// </summary>
    WebGLInput() {}
}
} // namespace
