/*
 * Declares the Wii U input and result types used by the bindings. Most are empty, so values reach
 * them only by casting, and three Remote enums use byte as their base.
 */
namespace UnityEngine.WiiU
{
    public enum GamePadButton {}
    public enum GamePadError {}
    public struct GamePadTouch {}
    public struct GamePadDir {}
    public enum GamePadButtonProcMode {}
    public enum GyroZeroDriftMode {}
    public enum GamePadPlayMode {}

    public enum RemoteButton {}
    public enum RemoteError : byte {}
    public enum RemoteDevType : byte {}
    public enum RemoteDataFormat : byte {}
    public enum RemotePlayMode {}
    public struct RemoteInfo {}
    public enum SensorBarPosition {}
    public enum BalanceBoardCommand {}
    public struct BalanceBoardState {}
    public struct NunchukState {}
    public struct MotionPlusState {}
    public enum ClassicButton {}
    public enum ProControllerButton {}

    public enum MotionPlusMode {}
    public struct MotionPlusDir {}
    public enum MotionPlusZeroDriftMode {}

    /// <summary>
    /// Carries a single int result code, read through value.
    /// </summary>
    public struct NNResult
    {
        public int value;
    }
}
