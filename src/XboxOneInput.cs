/*
 * Gives scripts Xbox One gamepad queries and controls, mostly as internal calls into the engine.
 * Gamepad connection changes reach scripts through the static OnGamepadStateChange delegate, which
 * the private TriggerOnGamepadStateChange invokes when it is set. The GetKey variants cast
 * XboxOneKeyCode to KeyCode and defer to Input. GetGamepadIndexFromGamepadButton turns a key code
 * into a gamepad index by arithmetic. The speech members are marked obsolete, and their trigger
 * method does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace UnityEngine
{

public sealed class XboxOneInput
{
    public delegate void GlobalSpeechEvent(XboxOneGlobalSpeechEventKind eventKind);
    public delegate void OnGamepadStateChangeEvent(uint ctrlIndex, bool isConnected);

    /// <summary>
    /// A public field rather than an event, so assigning with = replaces every existing handler;
    /// use += to add one.
    /// </summary>
    public static OnGamepadStateChangeEvent OnGamepadStateChange;

    [System.ObsoleteAttribute("OnGlobalSpeechEvent is no longer supported, and will be removed in a future version of Unity.")]
    public static GlobalSpeechEvent OnGlobalSpeechEvent;

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern uint GetNumActiveGamepads();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern bool IsGamepadActive(uint joystickId);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern ulong GetControllerId(uint joystickId);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern uint GetJoystickId(ulong controllerId);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern int GetUserIdForGamepad(uint joystickId);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern bool RemapGamepadToIndex(uint currentJoystickId, uint newJoystickId);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    [System.ObsoleteAttribute("IsGlobalSpeechEnabled is no longer supported, and will be removed in a future version of Unity. The underlying Xbox One systems are no longer functional.")]
    public static extern bool IsGlobalSpeechEnabled(XboxOneGlobalSpeechEventKind eventKind);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    [System.ObsoleteAttribute("SetGlobalSpeechEnabled is no longer supported, and will be removed in a future version of Unity. The underlying Xbox One systems are no longer functional.")]
    public static extern void SetGlobalSpeechEnabled(XboxOneGlobalSpeechEventKind eventKind, bool isEnabled);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern void DeferSystemGestures(float durationSeconds);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [GeneratedByOldBindingsGenerator]
    public static extern string GetControllerType(ulong controllerId);

    // event wrappers
    internal XboxOneInput()
    { }

    /// <summary>
    /// Does nothing when no handler is attached, so a connection change with no subscribers is
    /// dropped.
    /// </summary>
    private static void TriggerOnGamepadStateChange(uint ctrlIndex, bool isConnected)
    {
        if (OnGamepadStateChange != null)
            OnGamepadStateChange(ctrlIndex, isConnected);
    }

    /// <summary>
    /// Empty body: speech events are discarded even if OnGlobalSpeechEvent has handlers.
    /// </summary>
    [System.ObsoleteAttribute("TriggerOnGlobalSpeechEvent is no longer supported, and will be removed in a future version of Unity.")]
    private static void TriggerOnGlobalSpeechEvent(XboxOneGlobalSpeechEventKind eventKind)
    { }

    //XboxOne-specific Input.GetKey variants which respect gamepad assignment
    public static bool GetKey(XboxOneKeyCode key)
    {
        // The cast keeps the numeric value, so this relies on XboxOneKeyCode values lining up with
        // KeyCode entries.
        return Input.GetKey((KeyCode)key);
    }

    // Returns true on the first frame that the gamepad button is pressed.
    public static bool GetKeyDown(XboxOneKeyCode key)
    {
        return Input.GetKeyDown((KeyCode)key);
    }

    public static uint GetGamepadIndexFromGamepadButton(XboxOneKeyCode key)
    {
        // Integer division truncates toward zero. Key 390 gives 60 / 20 = 3, and 349 gives 19 / 20
        // = 0. Any value from 311 to 349 also gives 0, since -19 / 20 is 0, not -1.
        int index = ((int)key - 330) / 20; // There are 20 different buttons, and a gap of 20 between the individual gamepad KeyCode entries.
        // Indices above 8 (keys from 510 up) or below 0 return 0. That is the same result as the
        // first range, so a 0 cannot tell a valid first-gamepad key from an out-of-range one.
        if (index < 0 || index > 8) //from 0 to 8
            return 0;
        return (uint)index;
    }

    // Returns true when the gamepad button is released.
    public static bool GetKeyUp(XboxOneKeyCode key)
    {
        // Like GetKey and GetKeyDown, forwards the numerically cast key to the matching Input
        // method.
        return Input.GetKeyUp((KeyCode)key);
    }

} // End XboxOneInput


} // namespace
