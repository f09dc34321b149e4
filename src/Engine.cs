/*
 * Defines the engine types the bindings build on: plain vector structs, a texture hierarchy,
 * console-backed logging, and input and platform enums. Members marked InternalCall have no
 * managed body, because the runtime hosting the assembly supplies them.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Vector4
    {
        public float x, y, z, w;

        /// <summary>
        /// Assigns all four components in x, y, z, w order; the other vector structs have no
        /// constructor and start at zero.
        /// </summary>
        public Vector4(float x, float y, float z, float w)
        {
            this.x = x; this.y = y; this.z = z; this.w = w;
        }
    }

    public class Texture {}

    public struct RenderBuffer {}

    public class RenderTexture : Texture
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public extern bool Create();

        /// <summary>
        /// Read-only, because only a getter is declared, and the runtime supplies its body.
        /// </summary>
        public extern RenderBuffer depthBuffer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }
    }

    public sealed class Debug
    {
        public static void Log(object message)
        {
            // Console.WriteLine(object) prints the object's ToString, and prints an empty line for
            // null.
            Console.WriteLine(message);
        }
    }

    public enum KeyCode {}

    public sealed class Input
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool GetKey(KeyCode key);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool GetKeyDown(KeyCode key);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool GetKeyUp(KeyCode key);
    }

    /// <summary>
    /// These enums declare no members, so callers cast raw integers to them, as the example does
    /// with key 350; any int value is accepted.
    /// </summary>
    public enum XboxOneKeyCode {}
    public enum XboxOneGlobalSpeechEventKind {}
    public enum XboxOneActivationKind { Launch = 0, Protocol = 4 }
    public enum XboxOneApplicationExecutionState {}
    public enum XboxOneCoreWindowActivationState {}
    public enum XboxOneResourceAvailability {}
    public enum NetworkConnectionError {}
    public enum NetworkConnectivityLevel {}
    public enum HardwareVersion {}
}
