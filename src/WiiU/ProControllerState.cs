/*
 * Holds one snapshot of a pro controller: button bitmasks tested by the query methods, two stick
 * vectors, and two integer fields exposed read-only as booleans.
 */
namespace UnityEngine.WiiU
{
public struct ProControllerState
{
    public uint hold, trig, release;
    public Vector2 leftStick, rightStick;

    private int chargeValue;
    /// <summary>
    /// True for any nonzero chargeValue, not just 1; cable reads cableValue the same way.
    /// </summary>
    public bool charge
    {
        get { return chargeValue != 0; }
    }

    private int cableValue;
    public bool cable
    {
        get { return cableValue != 0; }
    }

    /// <summary>
    /// Tests uint masks, so buttonId is cast to uint; a combined flag returns true if any one of
    /// its bits is set.
    /// </summary>
    public bool IsTriggered(ProControllerButton buttonId)
    {
        return ((trig & (uint)buttonId) != 0);
    }

    public bool IsReleased(ProControllerButton buttonId)
    {
        return ((release & (uint)buttonId) != 0);
    }

    public bool IsPressed(ProControllerButton buttonId)
    {
        return ((hold & (uint)buttonId) != 0);
    }
}
} // namespace
