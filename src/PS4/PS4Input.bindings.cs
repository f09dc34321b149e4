/*
 * Exposes PlayStation 4 controller input to managed code: motion, touch, light, vibration,
 * connection and user queries for the Pad, Aim and Special device families, plus Move controllers
 * and mice. Almost every operation ends in an InternalCall extern whose body lives in the
 * runtime's native code. Public value-returning wrappers declare a local, let the extern fill it
 * through an out or ref parameter, and return it by value. Shorter overloads pass null for
 * optional handle arrays, and members marked obsolete as errors only forward to their
 * replacements. The only managed state is the OnUserServiceEvent delegate; device state is never
 * cached here, so calls need no set order on this side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine.Scripting;
using uei = UnityEngine.Internal;

namespace UnityEngine.PS4
{
    /// <summary>
    /// Every member is static and a private constructor blocks instances, so the class only groups
    /// native entry points, the structs and enums they exchange, and the one event delegate.
    /// </summary>
    public sealed class PS4Input
    {
        /// <summary>
        /// Sequential layout keeps fields in declaration order, which is the order the native side
        /// writes them through ControllerInformation; reordering or retyping a field shifts every
        /// later byte. Fields are private with getters only, so a value built in C# stays all zeros
        /// until the native call fills it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PadTouchPadInformation
        {
            private float _pixelDensity;

            private ushort _resolutionX;

            private ushort _resolutionY;

            public float pixelDensity { get { return _pixelDensity; } }

            public ushort resolutionX { get { return _resolutionX; } }

            public ushort resolutionY { get { return _resolutionY; } }
        }

        /// <summary>
        /// Both dead zones are single bytes, so each reads as 0 to 255; the struct sits inline
        /// inside PadControllerInformation, so its two bytes follow the touch pad data directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PadStickInformation
        {
            private byte _deadZoneLeft;

            private byte _deadZoneRight;

            public byte deadZoneLeft { get { return _deadZoneLeft; } }

            public byte deadZoneRight { get { return _deadZoneRight; } }
        }

        /// <summary>
        /// The touch pad and stick structs are nested by value, so their bytes lie inline in this
        /// layout rather than behind references. The field order here must match what the native
        /// side writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PadControllerInformation
        {
            private PadTouchPadInformation _touchPadInfo;

            private PadStickInformation _stickInfo;

            /// <summary>
            /// Exposed as a raw byte; cast it to ConnectionType to compare, so a stored 2 reads as
            /// RemoteDualshock4.
            /// </summary>
            private byte _connectionType;

            private byte _connectedCount;

            /// <summary>
            /// Stored as an int so the connected getter can turn any nonzero value into true.
            /// </summary>
            private int _connected;

            private DeviceClass _deviceClass;

            /// <summary>
            /// The eight reserve bytes have no getters but still occupy space in the sequential
            /// layout; removing them changes the struct size and the offset of anything that
            /// follows inside ControllerInformation.
            /// </summary>
            private byte _reserve0;

            private byte _reserve1;

            private byte _reserve2;

            private byte _reserve3;

            private byte _reserve4;

            private byte _reserve5;

            private byte _reserve6;

            private byte _reserve7;

            public PadTouchPadInformation touchPadInfo { get { return _touchPadInfo; } }

            public PadStickInformation stickInfo { get { return _stickInfo; } }

            public byte connectionType { get { return _connectionType; } }

            /// <summary>
            /// Converts the stored int to a bool by testing for nonzero, so 0 gives false while
            /// both 1 and 255 give true.
            /// </summary>
            public bool connected { get { return (_connected != 0); } }

            public DeviceClass deviceClass { get { return _deviceClass; } }
        }

        /// <summary>
        /// Filled by the native side as the second half of ControllerInformation, in the field
        /// order shown. Unlike PadControllerInformation, every field here has a getter, including
        /// reserved.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PadDeviceClassExtendedInformation
        {
            private DeviceClass _deviceClass;

            private int _reserved;

            private byte _capability;

            private byte _quantityOfSelectorSwitch;

            /// <summary>
            /// Held as an unsigned 16-bit value, so the reported angle can range from 0 to 65535.
            /// </summary>
            private ushort _maxPhysicalWheelAngle;

            public DeviceClass deviceClass { get { return _deviceClass; } }

            public int reserved { get { return _reserved; } }

            public byte capability { get { return _capability; } }

            public byte quantityOfSelectorSwitch { get { return _quantityOfSelectorSwitch; } }

            public ushort maxPhysicalWheelAngle { get { return _maxPhysicalWheelAngle; } }
        }

        /// <summary>
        /// Combines the two native records in a fixed order. GetSpecialControllerInformation takes
        /// it by ref, so the caller's own copy is overwritten in place rather than a new value
        /// being returned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ControllerInformation
        {
            private PadControllerInformation _padControllerInformation;

            private PadDeviceClassExtendedInformation _padDeviceClassExtendedInformation;

            public PadControllerInformation padControllerInformation { get { return _padControllerInformation; } }

            public PadDeviceClassExtendedInformation padDeviceClassExtendedInformation { get { return _padDeviceClassExtendedInformation; } }
        }

        // C# mirror of unsigned char in ScePadConnectionType
        public enum ConnectionType
        {
            /// <summary>
            /// GetPadControllerInformation casts a native int straight to this enum without
            /// checking, so an unlisted number becomes an unnamed enum value instead of raising an
            /// error.
            /// </summary>
            Local = 0,
            RemoteVita = 1,
            RemoteDualshock4 = 2
        }

        // C# mirror of unsigned char in ScePadDeviceClass
        public enum DeviceClass
        {
            /// <summary>
            /// Returned directly by GetDeviceClassForHandle and also stored in both controller
            /// information structs, so the same numbering is used in all three places.
            /// </summary>
            Standard = 0,
            Guitar = 1,
            Drum = 2,
            DjTurntable = 3,
            Dancemat = 4,
            Navigation = 5,
            SteeringWheel = 6,
            Stick = 7,
            FlightStick = 8,
            Gun = 9
        };

        /// <summary>
        /// GetDeviceTypeForHandle returns a plain int rather than this enum; cast the result to
        /// compare, so (DeviceType)1 reads as DeviceAim.
        /// </summary>
        public enum DeviceType
        {
            DeviceDS4 = 0,
            DeviceAim = 1,
            DeviceUnknown = 2
        }

        // C# mirror of unsigned char in ScePadOnlineStatus
        public enum OnlineStatus
        {
            /// <summary>
            /// Carried by LoggedInUser.onlineStatus, which the native side fills together with the
            /// other user fields.
            /// </summary>
            Unknown      = 0,
            NotSignedUp  = 1,
            UserSignedOut = 2,
            SignedIn     = 3
        };

        // LoggedInUser structure containing the user data
        // The Unity API strongly assumes that this is value type that you can pass around by value
        // If we changed this into a C# class or became larger we will need to review the API
        public struct LoggedInUser
        {
            /// <summary>
            /// Every field is public and written by the native side through the out parameter of
            /// GetUsersDetails or RefreshUsersDetails. Because the struct is returned by value, a
            /// copy held by a caller does not change when the user state changes; fetch again to
            /// see new values.
            /// </summary>
            public int status;              // User's login state.
            public bool primaryUser;        // True if it's a primary user.
            public int userId;              // User ID for a local user. Use -1 for remote users.
            public int color;               // User's color.
            public string userName;         // User's Name.
            public int padHandle;           // DualShock4 Handle (= initial value, invalid value)
            public int aimHandle;           // Aim Handle (= initial value, invalid value)
            public int move0Handle;         // Move Handle (= initial value, invalid value)
            public int move1Handle;         // Move Handle (= initial value, invalid value)
            /// <summary>
            /// Stored as a 64-bit integer, so it cannot be narrowed into the int fields above
            /// without loss.
            /// </summary>
            public Int64 accountId;         // AccountId for a local or remote user.
            public OnlineStatus onlineStatus;
        }

        /// <summary>
        /// Private and empty so no instance can be created; all access goes through the static
        /// members.
        /// </summary>
        private PS4Input() {}

        /// <summary>
        /// Both arguments arrive as unsigned ints and are passed through as given; this class puts
        /// no meaning on either value.
        /// </summary>
        public delegate void UserServiceEventDelegate(uint eventtype, uint userid);
        /// <summary>
        /// A public static field rather than an event, so += adds a handler while plain = replaces
        /// every handler already set. It stays null until something is assigned.
        /// </summary>
        public static UserServiceEventDelegate OnUserServiceEvent;

        /// <summary>
        /// Checks for null first, so raising the event with no handler attached does nothing. Any
        /// exception thrown by a handler propagates back to whoever called this method.
        /// </summary>
        public static void TriggerOnUserServiceEvent(uint eventtype, uint userid)
        {
            if (OnUserServiceEvent != null) {
                OnUserServiceEvent(eventtype, userid);
            }
        }

        // ***********************************
        // GENERIC FUNCTIONS (DEPRECATED)
        // ***********************************

        [Obsolete("Please use PadGetLastAcceleration instead. (UnityUpgradable) -> PadGetLastAcceleration(*)",true)]
        public static Vector3 GetLastAcceleration(int id)
        {
            // Marked obsolete with error set to true, so any code calling it fails to compile. Its
            // body only forwards to PadGetLastAcceleration, so results match the replacement
            // exactly.
            return PadGetLastAcceleration(id);
        }

        /// <summary>
        /// Declares an uninitialised local, has the extern write it through out, and returns it by
        /// value. The Aim and Special versions below follow the same shape for their own device
        /// family.
        /// </summary>
        public static Vector3 PadGetLastAcceleration(int id)
        {
            Vector3 retVal;
            INTERNAL_CALL_PadGetLastAcceleration(id, out retVal); return retVal;
        }

        /// <summary>
        /// InternalCall means no managed body exists; the runtime binds this declaration to native
        /// code. The id is forwarded unchanged, and nothing on the managed side validates it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_PadGetLastAcceleration(int id, out Vector3 value);

        /// <summary>
        /// Same out-to-return pattern as PadGetLastAcceleration, but routed to the Aim device
        /// family.
        /// </summary>
        public static Vector3 AimGetLastAcceleration(int id)
        {
            Vector3 retVal;
            INTERNAL_CALL_AimGetLastAcceleration(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_AimGetLastAcceleration(int id, out Vector3 value);

        /// <summary>
        /// Same out-to-return pattern, routed to the Special device family.
        /// </summary>
        public static Vector3 SpecialGetLastAcceleration(int id)
        {
            Vector3 retVal;
            INTERNAL_CALL_SpecialGetLastAcceleration(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_SpecialGetLastAcceleration(int id, out Vector3 value);

        [Obsolete("Please use PadGetLastGyro instead. (UnityUpgradable) -> PadGetLastGyro(*)",true)]
        public static Vector3 GetLastGyro(int id)
        {
            // Obsolete as an error; it forwards its id unchanged to PadGetLastGyro.
            return PadGetLastGyro(id);
        }

        /// <summary>
        /// Returns the most recent gyro reading as a Vector3 through the same out-to-return wrapper
        /// used for acceleration.
        /// </summary>
        public static Vector3 PadGetLastGyro(int id)
        {
            Vector3 retVal;
            INTERNAL_CALL_PadGetLastGyro(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_PadGetLastGyro(int id, out Vector3 value);

        public static Vector3 AimGetLastGyro(int id)
        {
            Vector3 retVal;
            INTERNAL_CALL_AimGetLastGyro(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_AimGetLastGyro(int id, out Vector3 value);

        public static Vector3 SpecialGetLastGyro(int id)
        {
            Vector3 retVal;
            INTERNAL_CALL_SpecialGetLastGyro(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_SpecialGetLastGyro(int id, out Vector3 value);

        [Obsolete("Please use PadGetLastOrientation instead. (UnityUpgradable) -> PadGetLastOrientation(*)",true)]
        public static Vector4 GetLastOrientation(int id)
        {
            return PadGetLastOrientation(id);
        }

        /// <summary>
        /// Orientation comes back as a Vector4, four components, instead of the Vector3 used for
        /// acceleration and gyro; the Aim and Special variants below use the same type.
        /// </summary>
        public static Vector4 PadGetLastOrientation(int id)
        {
            Vector4 retVal;
            INTERNAL_CALL_PadGetLastOrientation(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_PadGetLastOrientation(int id, out Vector4 value);

        public static Vector4 AimGetLastOrientation(int id)
        {
            Vector4 retVal;
            INTERNAL_CALL_AimGetLastOrientation(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_AimGetLastOrientation(int id, out Vector4 value);

        public static Vector4 SpecialGetLastOrientation(int id)
        {
            Vector4 retVal;
            INTERNAL_CALL_SpecialGetLastOrientation(id, out retVal); return retVal;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_SpecialGetLastOrientation(int id, out Vector4 value);

        /// <summary>
        /// Reports up to two touches in one call through separate out parameters rather than an
        /// array. touchNum carries the count, so read only the touch slots that count covers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void GetLastTouchData(int id, out int touchNum, out int touch0x, out int touch0y, out int touch0id,
            out int touch1x, out int touch1y, out int touch1id);

        /// <summary>
        /// Takes the connection type as an int from the shared extern and casts it to
        /// ConnectionType afterward, so any unlisted value passes through unchecked. It always
        /// passes padIndex 0, so this wrapper cannot query other indices;
        /// GetSpecialControllerInformation takes the index as a parameter.
        /// </summary>
        public static void GetPadControllerInformation(int id, out float touchpixelDensity, out int touchResolutionX, out int touchResolutionY,
            out int analogDeadZoneLeft, out int analogDeadZoneright, out ConnectionType connectionType)
        {
            int connection;
            GetControllerInformation_INTERNAL(id, out touchpixelDensity, out touchResolutionX, out touchResolutionY,
                out analogDeadZoneLeft, out analogDeadZoneright, out connection, 0);
            connectionType = (ConnectionType)connection;
        }

        /// <summary>
        /// Passes the caller's struct by ref straight to the extern, so whatever the struct held
        /// before is overwritten with the native values.
        /// </summary>
        public static void GetSpecialControllerInformation(int id, int padIndex, ref ControllerInformation controllerInformation)
        {
            GetSpecialControllerInformation_INTERNAL(id, padIndex, ref controllerInformation);
        }

        /// <summary>
        /// Internal rather than private, so other code in the same assembly can call it with a
        /// padIndex other than the 0 used by GetPadControllerInformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        internal static extern void GetControllerInformation_INTERNAL(int id, out float touchpixelDensity, out int touchResolutionX, out int touchResolutionY,
            out int analogDeadZoneLeft, out int analogDeadZoneright, out int connectionType, int padIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        internal static extern void GetSpecialControllerInformation_INTERNAL(int id, int padIndex, ref ControllerInformation controllerInformation);

        /// <summary>
        /// Each family has its own motion sensor switch taking the device id and a flag; the same
        /// three-way split repeats for tilt correction and the angular velocity deadband below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void PadSetMotionSensorState(int id, bool bEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void AimSetMotionSensorState(int id, bool bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void SpecialSetMotionSensorState(int id, bool bEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void PadSetTiltCorrectionState(int id, bool bEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void AimSetTiltCorrectionState(int id, bool bEnable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void SpecialSetTiltCorrectionState(int id, bool bEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void PadSetAngularVelocityDeadbandState(int id, bool bEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void AimSetAngularVelocityDeadbandState(int id, bool bEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void SpecialSetAngularVelocityDeadbandState(int id, bool bEnable);

        /// <summary>
        /// Colour channels are passed as ints with no clamping or range check in managed code. The
        /// Aim and Special versions set a light sphere through the same argument shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void PadSetLightBar(int id, int red, int green, int blue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void AimSetLightSphere(int id, int red, int green, int blue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void SpecialSetLightSphere(int id, int red, int green, int blue);

        /// <summary>
        /// Takes only the id; the Aim and Special reset methods below have the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void PadResetLightBar(int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void AimResetLightSphere(int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void SpecialResetLightSphere(int id);

        /// <summary>
        /// Motor strengths are forwarded unchanged as ints, one for the large motor and one for the
        /// small. These three return void, unlike MoveSetVibration, which returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void PadSetVibration(int id, int largeMotor, int smallMotor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void AimSetVibration(int id, int largeMotor, int smallMotor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void SpecialSetVibration(int id, int largeMotor, int smallMotor);

        /// <summary>
        /// Takes only the id, matching the Aim and Special reset methods that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void PadResetOrientation(int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void AimResetOrientation(int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void SpecialResetOrientation(int id);

        /// <summary>
        /// Returns a bool straight from native code for the given id; the Aim and Special variants
        /// check their own families.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool PadIsConnected(int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool AimIsConnected(int id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool SpecialIsConnected(int id);

        [Obsolete ("Please use GetDeviceTypeForHandle instead. (UnityUpgradable) -> GetDeviceTypeForHandle(*)",true)]
        public static int PadGetDeviceTypeForHandle(int handle)
        {
            // Obsolete as an error; it forwards the handle unchanged, so its int result is the
            // same one GetDeviceTypeForHandle returns.
            return GetDeviceTypeForHandle(handle);
        }

        /// <summary>
        /// Returns a raw int; cast it to DeviceType when comparing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int GetDeviceTypeForHandle(int handle);

        /// <summary>
        /// Unlike GetDeviceTypeForHandle, this returns the DeviceClass enum directly, so no cast is
        /// needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern DeviceClass GetDeviceClassForHandle(int handle);

        [Obsolete("Please use PadGetUsersHandles instead. (UnityUpgradable) -> PadGetUsersHandles(*)",true)]
        [uei.ExcludeFromDocs]
        public static int PadGetUsersPadHandles(int maxNumberControllers)
        {
            // Obsolete as an error; it forwards with a null handles array, the same as the
            // one-argument PadGetUsersHandles.
            return PadGetUsersHandles(maxNumberControllers, null);
        }
        [Obsolete("Please use PadGetUsersHandles instead. (UnityUpgradable) -> PadGetUsersHandles(*)",true)]
        public static int PadGetUsersPadHandles(int maxNumberControllers, [uei.DefaultValue("null")] int[] handles)
        {
            // Obsolete as an error; it passes both arguments through to PadGetUsersHandles.
            return PadGetUsersHandles(maxNumberControllers, handles);
        }

        /// <summary>
        /// The DefaultValue attribute is not a C# optional parameter, so callers cannot leave
        /// handles out of this signature; the one-argument overloads below supply null explicitly.
        /// The int result is whatever the native side returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int PadGetUsersHandles (int maxNumberControllers, 
            [uei.DefaultValue("null")] int[] handles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int AimGetUsersHandles (int maxNumberControllers, 
            [uei.DefaultValue("null")] int[] handles);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int SpecialGetUsersHandles (int maxNumberControllers, 
            [uei.DefaultValue("null")] int[] handles);

        /// <summary>
        /// Supplies null for the handles array so callers can pass just the maximum count.
        /// </summary>
        [uei.ExcludeFromDocs]
        public static int PadGetUsersHandles(int maxNumberControllers)
        {
            return PadGetUsersHandles(maxNumberControllers, null);
        }

        /// <summary>
        /// Same null-array shortcut for the Aim family.
        /// </summary>
        [uei.ExcludeFromDocs]
        public static int AimGetUsersHandles(int maxNumberControllers)
        {
            return AimGetUsersHandles(maxNumberControllers, null);
        }

        /// <summary>
        /// Same null-array shortcut for the Special family.
        /// </summary>
        [uei.ExcludeFromDocs]
        public static int SpecialGetUsersHandles(int maxNumberControllers)
        {
            return SpecialGetUsersHandles(maxNumberControllers, null);
        }

        [Obsolete("Please use PadGetUsersHandles2 instead. (UnityUpgradable) -> PadGetUsersHandles2(*)",true)]
        [uei.ExcludeFromDocs]
        public static int PadGetUsersPadHandles2(int maxNumberControllers)
        {
            // Obsolete as an error; it forwards to PadGetUsersHandles2 with a null array.
            return PadGetUsersHandles2(maxNumberControllers, null);
        }
        [Obsolete("Please use PadGetUsersHandles2 instead. (UnityUpgradable) -> PadGetUsersHandles2(*)",true)]
        public static int PadGetUsersPadHandles2(int maxNumberControllers, [uei.DefaultValue("null")] int[] handles)
        {
            // Obsolete as an error; it forwards both arguments to PadGetUsersHandles2.
            return PadGetUsersHandles2(maxNumberControllers, handles);
        }

        /// <summary>
        /// A separate native entry point from PadGetUsersHandles with the same signature; the
        /// managed side treats the two identically and only the native binding differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int PadGetUsersHandles2 (int maxNumberControllers, 
            [uei.DefaultValue("null")] int[] handles);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int AimGetUsersHandles2 (int maxNumberControllers, 
            [uei.DefaultValue("null")] int[] handles);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int SpecialGetUsersHandles2 (int maxNumberControllers, 
            [uei.DefaultValue("null")] int[] handles);

        /// <summary>
        /// Supplies null for the handles array, matching the first-generation overloads.
        /// </summary>
        [uei.ExcludeFromDocs]
        public static int PadGetUsersHandles2(int maxNumberControllers)
        {
            return PadGetUsersHandles2(maxNumberControllers, null);
        }

        [uei.ExcludeFromDocs]
        public static int AimGetUsersHandles2(int maxNumberControllers)
        {
            return AimGetUsersHandles2(maxNumberControllers, null);
        }

        [uei.ExcludeFromDocs]
        public static int SpecialGetUsersHandles2(int maxNumberControllers)
        {
            return SpecialGetUsersHandles2(maxNumberControllers, null);
        }

        [Obsolete ("Please use GetUsersDetails instead. (UnityUpgradable) -> GetUsersDetails(*)",true)]
        public static LoggedInUser PadGetUsersDetails(int slot)
        {
            return GetUsersDetails(slot);
        }

        /// <summary>
        /// The local is created with new before the call, and the extern then writes it through
        /// out; the filled struct goes back to the caller as a copy.
        /// </summary>
        public static LoggedInUser GetUsersDetails(int slot)
        {
            LoggedInUser loggedInUser = new LoggedInUser();
            Internal_GetUsersDetails(slot, out loggedInUser);
            return loggedInUser;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void Internal_GetUsersDetails(int slot, out LoggedInUser details);

        [Obsolete ("Please use RefreshUsersDetails instead. (UnityUpgradable) -> RefreshUsersDetails(*)",true)]
        public static LoggedInUser PadRefreshUsersDetails(int slot)
        {
            return RefreshUsersDetails(slot);
        }

        /// <summary>
        /// Same shape as GetUsersDetails but bound to a different native entry point, so the
        /// managed side cannot tell the two results apart.
        /// </summary>
        public static LoggedInUser RefreshUsersDetails(int slot)
        {
            LoggedInUser loggedInUser = new LoggedInUser();
            Internal_RefreshUsersDetails(slot, out loggedInUser);
            return loggedInUser;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void Internal_RefreshUsersDetails(int slot, out LoggedInUser details);

        // Move motion access

        public static Vector3 GetLastMoveAcceleration(int slot, int index)
        {
            // Move devices are addressed by both slot and index, unlike the single id used by the
            // Pad, Aim and Special families.
            Vector3 retValue;
            INTERNAL_CALL_GetLastMoveAcceleration(slot, index, out retValue);
            return retValue;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_GetLastMoveAcceleration(int slot, int index, out Vector3 value);

        public static Vector3 GetLastMoveGyro(int slot, int index)
        {
            Vector3 retValue;
            INTERNAL_CALL_GetLastMoveGyro(slot, index, out retValue);
            return retValue;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_GetLastMoveGyro(int slot, int index, out Vector3 value);

        /// <summary>
        /// Returns the raw int from native code; this class does not interpret it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int MoveGetButtons(int slot, int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int MoveGetAnalogButton(int slot, int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool MoveIsConnected(int slot, int index);

        /// <summary>
        /// Unlike the Pad, Aim and Special vibration setters, this takes a single motor value and
        /// returns an int result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int MoveSetVibration(int slot, int index, int motor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int MoveSetLightSphere(int slot, int index, int red, int green, int blue);

        /// <summary>
        /// Takes two optional arrays. As with the other handle getters, DefaultValue does not make
        /// them optional in C#, so the overloads below pass null explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int MoveGetUsersMoveHandles (int maxNumberControllers, 
                [uei.DefaultValue("null")] int[] primaryHandles, 
                [uei.DefaultValue("null")] int[] secondaryHandles);

        /// <summary>
        /// Passes null for the secondary array and keeps the caller's primary array.
        /// </summary>
        [uei.ExcludeFromDocs]
        public static int MoveGetUsersMoveHandles(int maxNumberControllers, int[] primaryHandles)
        {
            return MoveGetUsersMoveHandles(maxNumberControllers, primaryHandles, null);
        }

        /// <summary>
        /// Passes null for both arrays, so only the returned int is available to the caller.
        /// </summary>
        [uei.ExcludeFromDocs]
        public static int MoveGetUsersMoveHandles(int maxNumberControllers)
        {
            return MoveGetUsersMoveHandles(maxNumberControllers, null, null);
        }

        /// <summary>
        /// Returns the native value as an opaque IntPtr; nothing in this class reads it or frees
        /// it.
        /// </summary>
        public static IntPtr MoveGetControllerInputForTracking()
        {
            IntPtr retValue;
            INTERNAL_CALL_MoveGetControllerInputForTracking(out retValue);
            return retValue;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_MoveGetControllerInputForTracking(out IntPtr value);

        /// <summary>
        /// Mice use the same slot and index addressing as Move controllers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern int MouseGetButtons(int slot, int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool MouseIsConnected(int slot, int index);

        /// <summary>
        /// Same out-to-return wrapper, producing a two-component position.
        /// </summary>
        public static Vector2 MouseGetPosition(int slot, int index)
        {
            Vector2 retValue;
            INTERNAL_CALL_MouseGetPosition(slot, index, out retValue);
            return retValue;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        private static extern void INTERNAL_CALL_MouseGetPosition(int slot, int index, out Vector2 value);

        /// <summary>
        /// Reads the UI focus flag that MouseSetUIFocused writes for the same slot and index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern bool MouseIsUIFocused(int slot, int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [GeneratedByOldBindingsGenerator]
        public static extern void MouseSetUIFocused(int slot, int index, bool focus);
    }


}
