/*
 * Wraps native PlayStation 4 controls for checkerboard rendering and depth buffers. Public
 * wrappers prepare managed objects and then call private InternalCall entry points. The
 * RenderTexture overload of InitializeCheckerboard configures the target, creates it and then
 * initializes. DisableDepthBufferCompression checks for null and then passes the depth buffer
 * through a by-value wrapper to a by-ref native call.
 */
using UnityEngine.Scripting;
using System.Runtime.CompilerServices;

namespace UnityEngine.PS4
{
    public sealed class RenderSettings
    {
        /// <summary>
        /// Each member is a single bit, so flags combine with |; for example PrimIdBuffer |
        /// Temporal is 1 | 8 = 9.
        /// </summary>
        [System.FlagsAttribute]
        public enum CheckerboardFlags
        {
            None                = 0,
            PrimIdBuffer        = 1 << 0,
            PSInvoke            = 1 << 1,
            GradientAdjust      = 1 << 2,
            Temporal            = 1 << 3
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private extern static void InitializeCheckerboardImpl(out RenderBuffer depthBufferToTriggerPrimId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private extern static void ConfigureCheckerboardTargetImpl(RenderTexture depth);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void ShutdownCheckerboard();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void StartCheckerboard(CheckerboardFlags settingsFlags, int checkerboardId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public static void StopCheckerboard();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
		private extern static void INTERNAL_CALL_DisableDepthBufferCompressionImpl(ref RenderBuffer depthBuffer);

        [System.Obsolete("Use InitializeCheckerboard(RenderTexture depth, int parameter) instead")]
        public static void InitializeCheckerboard(RenderBuffer depthBufferToTriggerPrimId)
        {
            InitializeCheckerboardImpl(out depthBufferToTriggerPrimId);
        }

        public static void InitializeCheckerboard(RenderTexture depth, int parameter)
        {
            // The target is configured before Create allocates it, and depthBuffer is read only
            // after Create, so keep these three steps in this order.
            ConfigureCheckerboardTargetImpl(depth);
            depth.Create();
            var primIdBuffer = depth.depthBuffer;
            InitializeCheckerboardImpl(out primIdBuffer);
        }

        public static void DisableDepthBufferCompression(RenderTexture renderTexture)
        {
            // Unity's overloaded == also treats destroyed objects as null, so such textures are
            // rejected here as well, before depthBuffer is read.
            if (renderTexture == null)
            {
                throw new System.NullReferenceException("Supplied render texture is null \n");
            }
            DisableDepthBufferCompressionImpl(renderTexture.depthBuffer);
        }

        /// <summary>
        /// Takes the struct by value and passes that local copy by ref, so the native call sees a
        /// copy and not the caller's RenderBuffer.
        /// </summary>
        private static void DisableDepthBufferCompressionImpl(RenderBuffer depthBuffer)
        {
            INTERNAL_CALL_DisableDepthBufferCompressionImpl(ref depthBuffer);
        }
    }
}
