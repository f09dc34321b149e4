/*
 * Acts as a handle to one motion sensor channel. The struct stores only a channel index, and most
 * members are internal calls into the engine's native runtime that receive the struct as their
 * receiver. Handles come from Access or from Remote.motionPlus, and both set the same index, so
 * two handles built from one number address the same channel. Vector values cross to native code
 * only by reference: SetAngle, SetMagnification and accReviseParam wrap private static or out/ref
 * helpers. The ZeroPlay, DirRevise, AccRevise and DpdRevise features each follow one shape:
 * Enable, Disable, an enabled getter, an Init call and a readable, writable param property.
 */
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;
using UnityEngineInternal;

namespace UnityEngine.WiiU
{
    public struct MotionPlus
    {
        /// <summary>
        /// This is the sole field and the only state. It is set once at construction, never changed
        /// afterwards, and no range check is made on it.
        /// </summary>
        private int m_Index;

        /// <summary>
        /// For instance internal calls, the struct itself, and so m_Index, goes with each call as
        /// the receiver. Nothing else on the managed side tells channels apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void Enable(MotionPlusMode mode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void Disable();

        extern public MotionPlusMode mode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void ResetOrientation();

        /// <summary>
        /// Takes both the struct and the angle by ref rather than making an instance call with a
        /// by-value Vector3. Public SetAngle below forwards both to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern private static void INTERNAL_CALL_SetAngle(ref MotionPlus self, ref Vector3 angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetDirection(MotionPlusDir direction);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetDirectionMag(float magnitude);

        /// <summary>
        /// calibrationProgress is a separate read-only getter, so progress between StartCalibration
        /// and StopCalibration is obtained by reading it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void StartCalibration();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void StopCalibration();

        extern public float calibrationProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void EnableZeroPlay();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void DisableZeroPlay();

        extern public float zeroPlayEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void InitZeroPlayParam();

        extern public float zeroPlayParam
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void EnableDirRevise();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void DisableDirRevise();

        extern public float dirReviseEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        /// <summary>
        /// Only the direction revise feature takes a base direction, which is set separately from
        /// its param property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void SetDirReviseBase(MotionPlusDir directionBase);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void InitDirReviseParam();

        extern public float dirReviseParam
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void EnableAccRevise();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void DisableAccRevise();

        extern public float accReviseEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void InitAccReviseParam();

        /// <summary>
        /// With out, native code fills the caller's Vector2 instead of returning it by value. The
        /// accReviseParam property below is the public face of this pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern private void INTERNAL_get_accReviseParam(out Vector2 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern private void INTERNAL_set_accReviseParam(ref Vector2 value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void EnableDpdRevise();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void DisableDpdRevise();

        extern public float dpdReviseEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void InitDpdReviseParam();

        extern public float dpdReviseParam
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// Zero drift has no Enable or Disable call in this struct. Its state is only read here,
        /// and its writable member is zeroDriftMode.
        /// </summary>
        extern public float zeroDriftEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern public void InitZeroDriftMode();

        extern public MotionPlusZeroDriftMode zeroDriftMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            set;
        }

        /// <summary>
        /// Uses the same by-ref pattern as INTERNAL_CALL_SetAngle and is reached through public
        /// SetMagnification.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        extern private static void INTERNAL_CALL_SetMagnification(ref MotionPlus self, ref Vector3 pitchYawRoll);

        /// <summary>
        /// The constructor is internal, so code outside this assembly gets handles from Access or
        /// Remote.motionPlus.
        /// </summary>
        internal MotionPlus(int index)
        {
            m_Index = index;
        }

        /// <summary>
        /// There is no validation, so any int becomes a handle. For example, MotionPlus.Access(3)
        /// and Remote.Access(3).motionPlus both hold m_Index 3 and so name the same channel.
        /// </summary>
        public static MotionPlus Access(int chan)
        {
            return new MotionPlus(chan);
        }

        public void SetAngle(Vector3 angle)
        {
            // ref this passes the caller's struct, while ref angle passes this method's own copy
            // of the parameter. Anything native code writes to angle therefore never reaches the
            // caller's vector.
            INTERNAL_CALL_SetAngle(ref this, ref angle);
        }

        public Vector2 accReviseParam
        {
            // out lets the local be passed unassigned; the value returned is whatever native code
            // wrote into it.
            get { Vector2 value; INTERNAL_get_accReviseParam(out value); return value; }
            // The setter's implicit value parameter is passed by ref, so native code reads it in
            // place.
            set { INTERNAL_set_accReviseParam(ref value); }
        }

        public void SetMagnification(Vector3 pitchYawRoll)
        {
            // Forwards the struct and this method's copy of pitchYawRoll by ref, the same way
            // SetAngle does.
            INTERNAL_CALL_SetMagnification(ref this, ref pitchYawRoll);
        }
    }
}
