/*
 * Exposes platform-specific engine services to scripts: the gamepad's sensors, sticks and motor,
 * display back-buffer routing, system flags, save-data commands, automatic network setup,
 * player-prefs access and suspend/resume callbacks. Nearly every member is an InternalCall extern,
 * so its work happens in the engine's native runtime and the C# side only declares signatures; the
 * few managed bodies wrap those calls. Values reach native code through plain arguments, through
 * out parameters, or through a ref result that a private extern fills and a public wrapper
 * returns. Controller access goes through GamePad.access, save commands through Save.SaveCommand,
 * which runs the native Init inside the constructor, and display routing through Core's source
 * properties keyed by DisplayIndex constants. The only mutable managed state shared across the
 * file is the two static delegate fields in Notification.
 */
using uei = UnityEngine.Internal;
using System;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine.Bindings;
using UnityEngine.Internal;
using UnityEngine.Scripting;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    namespace WiiU
    {
        /// <summary>
        /// Small value type whose only managed data is an index; every property and method apart
        /// from access is an instance InternalCall extern, so copying a GamePad copies just that
        /// index while the controller state stays in native code.
        /// </summary>
        public struct GamePad
        {
            /// <summary>
            /// Set only by the internal constructor, and access always passes 0, so every GamePad
            /// obtained from outside this assembly carries index 0.
            /// </summary>
            private int m_Index;
            internal GamePad(int index) { m_Index = index; }
            /// <summary>
            /// A const, so its value 16 is copied into calling assemblies when they are built;
            /// changing it means rebuilding those callers too.
            /// </summary>
            public const int MaxStateBuffers = 16;
            //  State of the gamepad
            public extern GamePadState state
            {
                // Getter only, with no managed field behind it, so each read of state makes a
                // fresh native call.
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            public extern int stateCount
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            /// <summary>
            /// Writes into an array that the caller allocates and passes in rather than returning a
            /// new one, so one buffer can be reused across calls; the int result comes from the
            /// native side.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern int ReadStatesNonAlloc(GamePadState[] results);

            /// <summary>
            /// Read-only GamePadError reported by native code; nothing in the managed layer sets or
            /// clears it.
            /// </summary>
            public extern GamePadError error
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            /// <summary>
            /// Read-only level that goes with the gyroAccReviseEnabled switch below and is tuned
            /// through Get/SetGyroAccReviseParam; the acc, dir and zero-play corrections each
            /// follow this pattern of read-only value, enable switch and parameter.
            /// </summary>
            public extern float gyroAccRevise
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            /// <summary>
            /// Both accessors are native calls, so writing the switch and reading it back returns
            /// whatever native code stored, not a managed copy.
            /// </summary>
            public extern bool gyroAccReviseEnabled
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            public extern float gyroDirRevise
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            public extern bool gyroDirReviseEnabled
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            /// <summary>
            /// Unlike the other correction values, this one has no enable switch; its behaviour is
            /// chosen through gyroZeroDriftMode and InitGyroZeroDriftMode.
            /// </summary>
            public extern float gyroZeroDrift
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            public extern float gyroZeroPlay
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            public extern bool gyroZeroPlayEnabled
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            //  Get the parameter of the acceleration response
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void GetAccParam(out float playRadius, out float sensitivity);

            //  Set the parameter of the acceleration response
            //
            //  Parameters: 
            //  playRadius: Radius of play the acceleration dead zone
            //  sensitivity: Acceleration magnification
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetAccParam(float playRadius, float sensitivity);

            /// <summary>
            /// Read-write and forwarded to native code with no managed validation, so any
            /// GamePadButtonProcMode value, including a cast of a number no member defines, reaches
            /// it unchanged.
            /// </summary>
            public extern GamePadButtonProcMode buttonProcMode
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            //  Initialize the acceleration/gyroscope correction parameter
            //  Set to default value
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void InitGyroAccReviseParam();

            //  Retrieve the acceleration/gyroscope correction parameter
            //
            //  Parameters:
            //  revisePw: Acceleration correction parameter
            //  reviseRange: Correction range of the gyroscope rotation direction
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void GetGyroAccReviseParam(out float revisePw, out float reviseRange);

            //  Set the acceleration/gyroscope correction parameter
            //
            //  Parameters:
            //  revisePw: Acceleration correction parameter
            //      Set to a value between 0 and 1
            //      Gyroscope status will not be corrected if 0
            //      Gyroscope is corrected to the direction of acceleration if 1
            //  reviseRange: Correction range of the gyroscope rotation direction
            //      Set in radians
            //      Will always face the direction of acceleration to the world if Pi
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetGyroAccReviseParam(float revisePw, float reviseRange);

            /// <summary>
            /// Read-write float for direction correction, kept only on the native side;
            /// InitGyroDirReviseParam is its no-argument companion.
            /// </summary>
            public extern float gyroDirReviseParam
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
            public extern void InitGyroDirReviseParam();

            /// <summary>
            /// Like buttonProcMode, the enum value is passed through with no managed range check.
            /// </summary>
            public extern GyroZeroDriftMode gyroZeroDriftMode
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
            public extern void InitGyroZeroDriftMode();

            // Get/Set gyroscope zero point adjustment parameters (when gyroZeroPlay is enabled)
            public extern float gyroZeroPlayParam
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            /// <summary>
            /// No-argument companion of gyroZeroPlayParam, following the same Init pattern as the
            /// other correction parameters.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void InitGyroZeroPlayParam();

            public extern GamePadPlayMode accPlayMode
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            //  Parameters:
            //  ax: angle on the X axis
            //  ay: angle on the Y axis
            //  az: angle on the Z axis
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetGyroAngle(float ax, float ay, float az);

            //  Specify the direction on the world that will be the stable base of the gyroscope correction function
            //
            //  Parameters:
            //  dir: The direction in the world recognized as static
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetGyroDirReviseBase(GamePadDir dir);

            /// <summary>
            /// Shares the GamePadDir parameter type with SetGyroDirReviseBase, but the two are
            /// separate native calls, so setting one does not pass through the other in managed
            /// code.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetGyroDirection(GamePadDir dir);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetGyroDirectionMag(float mag);

            //  Parameters:
            //  pitch: sensitivity of Pitch direction
            //  yaw: sensitivity of Yaw direction
            //  roll: sensitivity of Roll direction
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetGyroMagnification(float pitch, float yaw, float roll);

            /// <summary>
            /// Boolean toggle stored natively beside the per-stick max/min thresholds below; none
            /// of these setters checks ranges in managed code, so for example max smaller than min
            /// is passed on as given.
            /// </summary>
            public extern bool stickCrossClamp
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            /// <summary>
            /// Takes no arguments, so whatever origin it records comes from native state at the
            /// moment of the call, not from a script-supplied value.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetStickOrigin();

            //  Retrieve maximum and minimum threshold values.
            //
            //  Parameters:
            //  max: Maximum threshold
            //  min: Minimum threshold
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void GetLeftStickClampThreshold(out int max, out int min);

            //  Set the parameters of the maximum and minimum threshold value.
            //
            //  Parameters:
            //  max: Maximum threshold
            //  min: Minimum threshold
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetLeftStickClampThreshold(int max, int min);

            //  Retrieve maximum and minimum threshold values.
            //
            //  Parameters:
            //  max: Maximum threshold
            //  min: Minimum threshold
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void GetRightStickClampThreshold(out int max, out int min);

            //  Set the maximum and minimum threshold values.
            //
            //  Parameters:
            //  max: Maximum threshold
            //  min: Minimum threshold
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetRightStickClampThreshold(int max, int min);

            /// <summary>
            /// Paired with StopGyroMagRevise below; both are argument-free native calls, and the
            /// struct keeps no managed flag recording which one was called last.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void StartGyroMagRevise();

            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void StopGyroMagRevise();

            //  Returns the acceleration correction level
            public extern float gyroMagRevise
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            //  Set the acceleration correction parameters when the player is moving
            //
            //  Parameters:
            //  revisePw: acceleration correction parameters
            //  playAngle: angle of which the player is considered "moving"
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void SetGyroMagReviseParam(float revisePw, float playAngle);

            //  Get the acceleration correction parameters when the player is moving
            //
            //  Parameters:
            //  revisePw: acceleration correction parameters
            //  playAngle: angle of which the player is considered "moving"
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void GetGyroMagReviseParam(out float revisePw, out float playAngle);

            //  Control the remote motor
            //
            //  Parameters:
            //  pattern: bit pattern describing the vibration
            //  bits: Valid bits in the bit array
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void ControlMotor(byte[] pattern, int bits);
            /// <summary>
            /// Argument-free counterpart to ControlMotor, so it needs no pattern or bit count.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public extern void StopMotor();

            /// <summary>
            /// Creates a new GamePad on every read; because the struct holds only the index, which
            /// is always 0 here, the instances from separate reads are interchangeable.
            /// </summary>
            public static GamePad access
            {
                get { return new GamePad(0); }
            }
        }

        /// <summary>
        /// Obsolete with error set to true, so any reference to this empty class fails to compile
        /// rather than warning; scripts must use DisplayIndex.
        /// </summary>
        [Obsolete("Renamed to DisplayIndex (UnityUpgradable)", true)]
        public sealed class WiiUScreenIndex
        {
        }

        /// <summary>
        /// Holds the integer display ids that Core passes to the native back-buffer calls; it
        /// contains only constants.
        /// </summary>
        public sealed class DisplayIndex
        {
            public const int TV = 0;
            public const int GamePad = 1;

            /// <summary>
            /// Same value as GamePad (1), so both names select the same display; using this one
            /// compiles with only an obsolete warning.
            /// </summary>
            [Obsolete("Please use UnityEngine.WiiU.DisplayIndex.GamePad instead")]
            public const int GamePad1 = 1;
        }

        /// <summary>
        /// Static facade: each member is static, mixing managed wrappers (accountName, tvSource,
        /// gamePadSource) with direct InternalCall externs.
        /// </summary>
        public sealed class Core
        {
            /// <summary>
            /// Returns a fixed string literal built into the assembly and makes no native call,
            /// unlike the other members here.
            /// </summary>
            public static string accountName { get { return "<WiiU_AccountName>"; } }

            /// <summary>
            /// Both accessors route through the private back-buffer externs with display id
            /// DisplayIndex.TV (0); for example tvSource = 1 calls SetBackBufferSource(0, 1).
            /// </summary>
            public static int tvSource
            {
                get
                {
                    return GetBackBufferSource(DisplayIndex.TV);
                }
                set
                {
                    SetBackBufferSource(DisplayIndex.TV, value);
                }
            }

            /// <summary>
            /// Same routing with DisplayIndex.GamePad (1): reading it calls GetBackBufferSource(1),
            /// and gamePadSource = 2 calls SetBackBufferSource(1, 2).
            /// </summary>
            public static int gamePadSource
            {
                get
                {
                    return GetBackBufferSource(DisplayIndex.GamePad);
                }
                set
                {
                    SetBackBufferSource(DisplayIndex.GamePad, value);
                }
            }
            /// <summary>
            /// Private, so scripts reach it only through tvSource and gamePadSource, which fix the
            /// device argument to one of the two DisplayIndex ids; it carries
            /// ThreadAndSerializationSafe while its getter counterpart does not.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            [ThreadAndSerializationSafe]
            private static extern void SetBackBufferSource(int device, int backBuffer);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            private static extern int GetBackBufferSource(int device);

            //  Obtain the number of seconds left until entering automatic sleep mode
            public static extern int secondsBeforeAPD
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            //  Obtain the horizontal size of the designated screen
            //  Set 0 for TV, 1 for game pad
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public static extern float GetScreenWidth(int index);

            //  Obtain the vertical size of the designated screen
            //  Set 0 for TV, 1 for game pad
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            public static extern float GetScreenHeight(int index);

            /// <summary>
            /// ThreadAndSerializationSafe is Unity's mark for members that may be called off the
            /// main thread and during serialization; the same mark sits on homeMenuEnabled,
            /// printMemoryStats and the save-system members.
            /// </summary>
            [ThreadAndSerializationSafe]
            public static extern bool screenCapturePermission
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            [ThreadAndSerializationSafe]
            public static extern bool homeMenuEnabled
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                set;
            }

            /// <summary>
            /// Takes and returns nothing, so any output it produces comes from the native side.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            [ThreadAndSerializationSafe]
            public static extern void printMemoryStats();
        }

        /// <summary>
        /// Per-account handle for the commands below that return Save.FSStatus; the constructor is
        /// internal, so Save.SaveCommand is the public way to get one, and each instance carries
        /// its own fixed-size command block.
        /// </summary>
        public sealed class SaveCommand
        {
            int account;
            /// <summary>
            /// Explicit layout with the buffer at offset 0, so the struct consists of exactly that
            /// buffer's bytes with nothing before it.
            /// </summary>
            [StructLayout(LayoutKind.Explicit)]
            internal struct FSCmdBlock
            {
                /// <summary>
                /// Sequential layout with Size 2704 pads the single declared byte to a 2704-byte
                /// block, giving each SaveCommand an inline region of that fixed size without
                /// allocating a managed array.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, Size = 2704), UnsafeValueType]
                public struct CmdBlockBuffer
                {
                    public byte FixedElementField;
                }
                [FieldOffset(0)]
                CmdBlockBuffer cmdBlock;
            }
            /// <summary>
            /// Embedded by value in the class, so the block lives inside each SaveCommand object
            /// and is created and collected with it.
            /// </summary>
            FSCmdBlock cmdBlock;

            /// <summary>
            /// Instance extern that the constructor calls once; the account number reaches native
            /// code only through this call.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            [ThreadAndSerializationSafe]
            private extern void Init(int account);

            /// <summary>
            /// Results come back two ways: the status as the return value and the free space
            /// through the out parameter; errHandling takes a FSRetFlag mask, for example
            /// FSRetFlag.NotFound | FSRetFlag.Exists is 8 | 4 = 12.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            [ThreadAndSerializationSafe]
            public extern Save.FSStatus GetFreeSpaceSize(out long freeSpace, Save.FSRetFlag errHandling);

            /// <summary>
            /// Takes only the FSRetFlag mask and reports through FSStatus; among the defined
            /// statuses, OK is 0 and every failure is negative.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            [ThreadAndSerializationSafe]
            public extern Save.FSStatus FlushQuota(Save.FSRetFlag errHandling);

            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            [ThreadAndSerializationSafe]
            public extern Save.FSStatus RollbackQuota(Save.FSRetFlag errHandling);

            /// <summary>
            /// Combines a path with an FSMode mask; GrpRW (96) equals GrpR (64) | GrpW (32), so
            /// passing GrpRW is the same as passing both flags combined.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            [ThreadAndSerializationSafe]
            public extern Save.FSStatus ChangeGroupMode(string path, Save.FSMode mode, Save.FSRetFlag errHandling);

            /// <summary>
            /// Internal, so only code in this assembly, here Save.SaveCommand, creates instances;
            /// Init runs before the constructor returns, so every SaveCommand has been through it
            /// before any other method can be called.
            /// </summary>
            internal SaveCommand(int account)
            {
                Init(account);
            }
        }

        /// <summary>
        /// Static entry point for the save system: status and flag enums, account queries and the
        /// SaveCommand factory.
        /// </summary>
        public sealed class Save
        {
            /// <summary>
            /// Values are listed out of numeric order; among the defined values only OK is
            /// non-negative, so OK (0) is the one success result.
            /// </summary>
            public enum FSStatus
            {
                OK = 0,
                Canceled = -1,
                NotFound = -6,
                PermissionError = -10,
                AlreadyOpen = -4,
                Exists = -5,
                UnsupportedCmd = -14,
                StorageFull = -12,
                JournalFull = -13,
            }
            /// <summary>
            /// Flags enum: each named condition apart from None and All is a distinct power of two,
            /// so several can be ORed into one errHandling argument.
            /// </summary>
            [Flags]
            public enum FSRetFlag
            {
                None = 0,
                /// <summary>
                /// -1 has every bit set, so All includes each flag in this enum, while None (0)
                /// includes none.
                /// </summary>
                All = -1,
                Max = 1,
                AlreadyOpen = 2,
                Exists = 4,
                NotFound = 8,
                NotFile = 16,
                NotDir = 32,
                AccessError = 64,
                PermissionError = 128,
                FileTooBig = 256,
                StorageFull = 512,
                UnsupportedCmd = 1024,
                JournalFull = 2048,
            }
            /// <summary>
            /// Only group bits are named, and GrpRW is the OR of the other two.
            /// </summary>
            [Flags]
            public enum FSMode
            {
                GrpR = 64,
                GrpW = 32,
                GrpRW = 96,
            }

            /// <summary>
            /// Read-only account numbers from native code; each is a plain int of the type
            /// SaveCommand(int) accepts.
            /// </summary>
            [ThreadAndSerializationSafe]
            public static extern int commonAccountNo
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            [ThreadAndSerializationSafe]
            public static extern int accountNo
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            /// <summary>
            /// Read only from native state; no managed code here checks it before a SaveCommand is
            /// created.
            /// </summary>
            [ThreadAndSerializationSafe]
            public static extern bool saveSystemInitialized
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            [ThreadAndSerializationSafe]
            public static extern string commonAccountPath
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            /// <summary>
            /// Public factory because SaveCommand's constructor is internal; each call allocates a
            /// new object with its own command block and makes its own native Init call.
            /// </summary>
            public static SaveCommand SaveCommand(int account)
            {
                return new SaveCommand(account);
            }
        }

        //  Automatic setup classes
        public sealed class AutoConnection
        {
            /// <summary>
            /// Failed is -1 and the rest count up implicitly, so Ok is 0 and Processing is 1.
            /// </summary>
            public enum Status
            {
                Failed = -1,
                Ok,
                Processing,
            }

            /// <summary>
            /// Private extern that fills a caller-provided NNResult through the ref parameter; the
            /// public wrapper below turns that into a return value.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            private static extern void DoConnect(ref NNResult r);

            /// <summary>
            /// Starts from default(NNResult), passes it by ref so the native call can write into
            /// it, then returns it; ConnectAsync, Close and connectResult follow the same three
            /// steps.
            /// </summary>
            public static NNResult Connect()
            {
                NNResult r = default(NNResult);
                DoConnect(ref r);
                return r;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            private static extern void DoConnectAsync(ref NNResult r);

            /// <summary>
            /// Same wrapper shape as Connect; its read-only companion value of type Status is
            /// connectStatus.
            /// </summary>
            public static NNResult ConnectAsync()
            {
                NNResult r = default(NNResult);
                DoConnectAsync(ref r);
                return r;
            }

            public static extern Status connectStatus
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            /// <summary>
            /// Status value for the close side, using the same Failed, Ok and Processing members as
            /// connectStatus.
            /// </summary>
            public static extern Status closeStatus
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            private static extern void DoClose(ref NNResult r);

            public static NNResult Close()
            {
                NNResult r = default(NNResult);
                DoClose(ref r);
                return r;
            }

            //  Returns status of the connection
            //  Returns true if status is connected
            public static extern bool applicationConnected
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            //  Acquire error code from the result of the most recent NN function that was called
            public static extern uint lastErrorCode
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            [MethodImpl(MethodImplOptions.InternalCall)]
            [GeneratedByOldBindingsGenerator]
            private static extern void DoGetConnectResult(ref NNResult r);

            /// <summary>
            /// A property rather than a method, yet every read makes a fresh native call through
            /// DoGetConnectResult, using the same default-then-fill steps as Connect.
            /// </summary>
            public static NNResult connectResult
            {
                get
                {
                    NNResult r = default(NNResult);
                    DoGetConnectResult(ref r);
                    return r;
                }
            }

            //  Returns the IP address required for the connection
            public static extern uint address
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            //  Return DNS alternative required for connection
            public static extern uint alternativeDns
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            //  Returns the gateway required for the connection
            public static extern uint gateway
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            //  Returns the preferred DNS required for the connection
            public static extern uint preferedDns
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }

            //  Returns the subnet that is required for the connection
            public static extern uint subnet
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [GeneratedByOldBindingsGenerator]
                get;
            }
        }

        //  Helper for playerprefs, including raw access.
        public sealed class PlayerPrefsHelper
        {
            /// <summary>
            /// Static property whose accessors make no native call, so nothing is read from or
            /// written to stored prefs through it.
            /// </summary>
            public static byte[] rawData
            {
                // Allocates a new zero-length array on every read, so callers get an empty,
                // non-null result and no shared buffer.
                get { return new byte[0]; }
                // Ignores the assigned value, including null, and only writes a message through
                // Debug.Log.
                set { Debug.Log("Assigning to PlayerPrefs from byte array is not supported on this platform\n"); }
            }
        }

        //  Notifications of when the sleep sequence or when returning from sleep occurs
        public sealed class Notification
        {
            /// <summary>
            /// Shutdown is 0 and the rest count up implicitly: ErrorViewer is 1 and HomeMenu is 2.
            /// </summary>
            public enum EventReason
            {
                Shutdown = 0,
                ErrorViewer,
                HomeMenu,
            }

            public delegate void SuspendEvent(EventReason reason);
            /// <summary>
            /// Public static fields rather than events, so any script can invoke, replace or clear
            /// the whole delegate; adding with += keeps handlers already attached, while = drops
            /// them.
            /// </summary>
            public static SuspendEvent OnSuspend;
            public delegate void ResumeEvent(EventReason reason);
            public static ResumeEvent OnResume;

            /// <summary>
            /// Invokes OnSuspend with the reason only when a handler is attached, since calling a
            /// null delegate throws NullReferenceException; handlers in the multicast list run in
            /// order, and an exception in one stops the rest.
            /// </summary>
            private static void NotifySuspend(EventReason reason)
            {
                if (OnSuspend != null)
                    OnSuspend(reason);
            }

            /// <summary>
            /// Mirror of NotifySuspend for OnResume, with the same null check and the same
            /// multicast behaviour.
            /// </summary>
            private static void NotifyResume(EventReason reason)
            {
                if (OnResume != null)
                    OnResume(reason);
            }
        }
    }
}
