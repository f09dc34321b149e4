/*
 * Lays out a Remote snapshot byte by byte with explicit offsets, ending in a 4-byte pad at offset
 * 236 so the struct spans 240 bytes. Shared button bitmasks and pointer, tilt and distance
 * readings come first, then four one-byte status fields. Four extension states overlap in one
 * block, followed by the motion-plus state.
 */
using System.Runtime.InteropServices;

namespace UnityEngine.WiiU
{
[StructLayout(LayoutKind.Explicit)]
public struct RemoteState
{
    [FieldOffset(0)] public int hold;
    [FieldOffset(4)] public int trig;
    [FieldOffset(8)] public int release;

    [FieldOffset(12)] public Vector3 acc;
    [FieldOffset(24)] public float accValue;
    [FieldOffset(28)] public float accSpeed;

    // Position on the display
    [FieldOffset(32)] public Vector2 pos;
    [FieldOffset(40)] public Vector2 posVec;
    [FieldOffset(48)] public float speed;

    // Slope of the screen
    [FieldOffset(52)] public Vector2 horizon;
    [FieldOffset(60)] public Vector2 horiVec;
    [FieldOffset(68)] public float horiSpeed;

    // Distance from the screen
    [FieldOffset(72)] public float dist;
    [FieldOffset(76)] public float distVec;
    [FieldOffset(80)] public float distSpeed;

    // Inclination of the vertical direction
    [FieldOffset(84)] public Vector2 accVertical;

    /// <summary>
    /// Offsets step by one byte from 92 to 95, so each of these four fields occupies a single byte.
    /// </summary>
    [FieldOffset(92)] public RemoteDevType devType;
    [FieldOffset(93)] public RemoteError err;
    [FieldOffset(94)] public sbyte dpdValidFG;
    [FieldOffset(95)] public RemoteDataFormat dataFormat;

    /// <summary>
    /// classic, balanceBoard, pro and nunchuk all start at offset 96 and share the 80 bytes before
    /// motionPlus at 176. Writing through one view changes what the others read.
    /// </summary>
    [FieldOffset(96)] public ClassicState classic;
    [FieldOffset(96)] public BalanceBoardState balanceBoard;
    [FieldOffset(96)] public ProControllerState pro;
    [FieldOffset(96)] public NunchukState nunchuk;

    [FieldOffset(176)] public MotionPlusState motionPlus;

    /// <summary>
    /// A fixed buffer needs an unsafe context; these four bytes fill the struct out to 240.
    /// </summary>
    [FieldOffset(236)]
    unsafe private fixed byte padding[4];

    /// <summary>
    /// Masks here are int, unlike the uint masks in the extension states, so buttonId is cast to
    /// int.
    /// </summary>
    public bool IsTriggered(RemoteButton buttonId)
    {
        return ((trig & (int)buttonId) != 0);
    }

    public bool IsReleased(RemoteButton buttonId)
    {
        return ((release & (int)buttonId) != 0);
    }

    public bool IsPressed(RemoteButton buttonId)
    {
        return ((hold & (int)buttonId) != 0);
    }
}
} // namespace
