/*
 * Holds one snapshot of a classic controller: three button bitmasks that the query methods test by
 * flag, two stick vectors and two analog trigger values.
 */
namespace UnityEngine.WiiU
{
public struct ClassicState
{
    public uint hold, trig, release;
    public Vector2 leftStick, rightStick;
    public float leftTrigger, rightTrigger;

    /// <summary>
    /// True if any bit of buttonId is set in trig. A combined flag therefore matches when any one
    /// of its buttons is set.
    /// </summary>
    public bool IsTriggered(ClassicButton buttonId)
    {
        return ((trig & (uint)buttonId) != 0);
    }

    public bool IsReleased(ClassicButton buttonId)
    {
        return ((release & (uint)buttonId) != 0);
    }

    public bool IsPressed(ClassicButton buttonId)
    {
        return ((hold & (uint)buttonId) != 0);
    }
}
} // namespace
