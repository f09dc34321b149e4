/*
 * Runs xUnit checks against the Xbox One and Switch engine wrappers, asserting the values that the
 * test engine reports back. Handlers are fired through Engine.Raise by type and member name, and
 * the results are recorded as strings so that both call order and arguments are compared at once.
 * Handlers live in static fields shared between tests, so each test clears the handlers it sets
 * before asserting. Without that, a leftover handler would append to the next test's record.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Switch;
using UnityEngine.XboxOne;
using Xunit;

public class XboxOneInputTests
{
    [Fact]
    public void Gamepads()
    {
        // The expected IDs chain together: controller ID 0xABCD for gamepad 1 maps back to
        // joystick 1, and the same ID names the controller type.
        Assert.Equal(2u, XboxOneInput.GetNumActiveGamepads());
        Assert.True(XboxOneInput.IsGamepadActive(1));
        Assert.False(XboxOneInput.IsGamepadActive(3));
        Assert.Equal(0xABCDUL, XboxOneInput.GetControllerId(1));
        Assert.Equal(1u, XboxOneInput.GetJoystickId(0xABCD));
        Assert.Equal(7, XboxOneInput.GetUserIdForGamepad(1));
        Assert.True(XboxOneInput.RemapGamepadToIndex(1, 2));
        Assert.Equal("Windows.Xbox.Input.Gamepad", XboxOneInput.GetControllerType(0xABCD));
        XboxOneInput.DeferSystemGestures(0.5f);
#pragma warning disable 618
        XboxOneInput.SetGlobalSpeechEnabled((XboxOneGlobalSpeechEventKind)1, true);
        // The test expects false here even right after the set call on the line above.
        Assert.False(XboxOneInput.IsGlobalSpeechEnabled((XboxOneGlobalSpeechEventKind)1));
#pragma warning restore 618
    }

    [Fact]
    public void GamepadStateChangesReachTheHandler()
    {
        // Clears any handler left by earlier code, so the raise that follows proves that firing
        // with no subscriber neither throws nor records anything.
        XboxOneInput.OnGamepadStateChange = null;
        Engine.Raise(typeof(XboxOneInput), "TriggerOnGamepadStateChange", 1u, true);
        var seen = "";
        // Each call appends "index:connected;", so two raises give "1:True;2:False;" in firing
        // order.
        XboxOneInput.OnGamepadStateChange += (i, c) => seen += i + ":" + c + ";";
        Engine.Raise(typeof(XboxOneInput), "TriggerOnGamepadStateChange", 1u, true);
        Engine.Raise(typeof(XboxOneInput), "TriggerOnGamepadStateChange", 2u, false);
        XboxOneInput.OnGamepadStateChange = null;
        Assert.Equal("1:True;2:False;", seen);
    }

    [Fact]
    public void KeysGoThroughTheInputBindings()
    {
        // Key codes are cast from raw integers, and the expectations depend on the state the test
        // engine exposes for these exact codes.
        Assert.True(XboxOneInput.GetKey((XboxOneKeyCode)350));
        Assert.False(XboxOneInput.GetKey((XboxOneKeyCode)351));
        Assert.True(XboxOneInput.GetKeyDown((XboxOneKeyCode)371));
        Assert.True(XboxOneInput.GetKeyUp((XboxOneKeyCode)372));
        // The same code that reports a key down must not also report a key up.
        Assert.False(XboxOneInput.GetKeyUp((XboxOneKeyCode)371));
        Assert.Equal(1u, XboxOneInput.GetGamepadIndexFromGamepadButton((XboxOneKeyCode)350));
    }

    [Fact]
    public void GamepadIndexBounds()
    {
        // These probe both sides of the range the lookup accepts. Codes 330, 309, 100 and 510 all
        // give 0, while 509 still gives 8, so 0 doubles as the out-of-range result.
        Assert.Equal(0u, XboxOneInput.GetGamepadIndexFromGamepadButton((XboxOneKeyCode)330));
        Assert.Equal(0u, XboxOneInput.GetGamepadIndexFromGamepadButton((XboxOneKeyCode)309));
        Assert.Equal(0u, XboxOneInput.GetGamepadIndexFromGamepadButton((XboxOneKeyCode)100));
        Assert.Equal(8u, XboxOneInput.GetGamepadIndexFromGamepadButton((XboxOneKeyCode)509));
        Assert.Equal(0u, XboxOneInput.GetGamepadIndexFromGamepadButton((XboxOneKeyCode)510));
    }
}

public class XboxOnePLMTests
{
    [Fact]
    public void LifecycleEventsReachTheirHandlers()
    {
        var seen = "";
        XboxOnePLM.OnResourceAvailabilityChangedEvent = c => seen += "constrained " + c + ";";
        XboxOnePLM.OnWindowActivatedChangedEvent = s => seen += "window " + (int)s + ";";
        XboxOnePLM.OnGPUAvailabilityChangedEvent = a => seen += "gpu " + (int)a + ";";
        XboxOnePLM.OnResumingEvent = s => seen += "resumed " + s + ";";
        // Each raise reaches only its own handler, so the record holds one entry per event in
        // raise order.
        Engine.Raise(typeof(XboxOnePLM), "ResourceAvailabilityChangedEventResult", true);
        Engine.Raise(typeof(XboxOnePLM), "WindowActivatedChangedEventResult", (XboxOneCoreWindowActivationState)2);
        Engine.Raise(typeof(XboxOnePLM), "GPUAvailabilityChangedEventResult", 1);
        Engine.Raise(typeof(XboxOnePLM), "ResumingEventResult", 2.5);
        XboxOnePLM.OnResourceAvailabilityChangedEvent = null;
        XboxOnePLM.OnWindowActivatedChangedEvent = null;
        XboxOnePLM.OnGPUAvailabilityChangedEvent = null;
        XboxOnePLM.OnResumingEvent = null;
        // Raised after every handler is nulled, so a 1.0 entry in the record would show a stale
        // subscription.
        Engine.Raise(typeof(XboxOnePLM), "ResumingEventResult", 1.0);
        Assert.Equal("constrained True;window 2;gpu 1;resumed 2.5;", seen);
    }

    [Fact]
    public void SuspendingCallsTheParameterlessHandlerFirst()
    {
        var seen = "";
        // Fired before any handler is set; the test expects no throw and no record entry.
        Engine.Raise(typeof(XboxOnePLM), "SuspendingEventResult", true);
        XboxOnePLM.OnApplicationSuspendingEvent = midLoad => seen += "app " + midLoad + ";";
        XboxOnePLM.OnSuspendingEvent = () => seen += "suspending;";
        // Although the app handler was assigned first, the expected record puts "suspending;"
        // ahead of "app True;". The parameterless handler therefore runs first.
        Engine.Raise(typeof(XboxOnePLM), "SuspendingEventResult", true);
        XboxOnePLM.OnSuspendingEvent = null;
        // With the parameterless handler removed, only the app handler runs and receives false.
        Engine.Raise(typeof(XboxOnePLM), "SuspendingEventResult", false);
        XboxOnePLM.OnApplicationSuspendingEvent = null;
        Assert.Equal("suspending;app True;app False;", seen);
    }

    [Fact]
    public void ActivationByKind()
    {
        // Called before a handler is attached, with a kind 0 and an unparsable URI string. The
        // test expects no exception, so this path does not parse the URI.
        XboxOnePLM.OnActivatedImpl(0, 0, "tile", "not a uri", "args");
        ActivatedEventArgs last = null;
        int count = 0;
        XboxOnePLM.OnActivationEvent = a => { last = a; count++; };
        try
        {
            // Kind 0 produces LaunchActivatedEventArgs, carrying the arguments, tile ID and
            // previous execution state passed in.
            XboxOnePLM.OnActivatedImpl(0, 2, "tile", null, "-level 3");
            var launch = Assert.IsType<LaunchActivatedEventArgs>(last);
            Assert.Equal(("-level 3", "tile", (XboxOneApplicationExecutionState)2), (launch.Arguments, launch.TileId, launch.PreviousExecutionState));
            // Kind 4 produces ProtocolActivatedEventArgs whose URI is parsed, here giving the
            // scheme "game".
            XboxOnePLM.OnActivatedImpl(4, 1, null, "game://join?session=5", null);
            var protocol = Assert.IsType<ProtocolActivatedEventArgs>(last);
            Assert.Equal(XboxOneActivationKind.Protocol, protocol.Kind);
            Assert.Equal("game", protocol.URI.Scheme);
            // A kind 1 activation does not reach the handler, so count stays at 2.
            XboxOnePLM.OnActivatedImpl(1, 0, "tile", "game://x", "args");
            Assert.Equal(2, count);
            // Kind 4 with an unparsable URI throws UriFormatException before the handler is
            // called, which leaves count unchanged.
            Assert.Throws<UriFormatException>(() => XboxOnePLM.OnActivatedImpl(4, 0, null, "not a uri", null));
            Assert.Equal(2, count);
        }
        finally { XboxOnePLM.OnActivationEvent = null; }
    }

    [Fact]
    public void Queries()
    {
        Assert.Equal((XboxOneApplicationExecutionState)3, XboxOnePLM.GetPreviousExecutionState());
        Assert.True(XboxOnePLM.HaveActivationArgs());
        Assert.Equal(XboxOneActivationKind.Protocol, XboxOnePLM.GetActivationKind());
        Assert.Equal("game://join", XboxOnePLM.GetActivationUri());
        Assert.Equal("App", XboxOnePLM.GetActivationTileId());
        Assert.Equal("-debug", XboxOnePLM.GetActivationArguments());
        Assert.True(XboxOnePLM.AmConstrained());
        // Only checked to complete without throwing.
        XboxOnePLM.AmReadyToSuspendNow();
        Assert.Equal((XboxOneResourceAvailability)1, XboxOnePLM.GetResourceAvailability());
    }
}

public class XboxOneSystemTests
{
    [Fact]
    public void Threads()
    {
        Assert.True(UnityEngine.XboxOne.Threads.RunningOnUnityMainThread());
        int calls = 0;
        // Both delegates run before the assertion below, since the test is already on the main
        // thread per the first check.
        UnityEngine.XboxOne.Threads.InvokeOnUnityMainThread(() => calls++, true);
        Assert.True(UnityEngine.XboxOne.Threads.TryInvokeOnUnityMainThread(() => calls++, false));
        Assert.Equal(2, calls);
    }

    [Fact]
    public void Network()
    {
        Assert.Equal((NetworkConnectionError)0, UnityEngine.XboxOne.Network.Connect(IntPtr.Zero, "127.0.0.1", 7777));
        // Supplying a password changes the result from 0 to 23 for the same address and port.
        Assert.Equal((NetworkConnectionError)23, UnityEngine.XboxOne.Network.Connect(IntPtr.Zero, "127.0.0.1", 7777, "wrong"));
        Assert.Equal((NetworkConnectionError)0, UnityEngine.XboxOne.Network.InitializeServer("template", 4, 7777));
        Assert.True(UnityEngine.XboxOne.Network.CheckNetworkConnectivityLevelIsAtLeast((NetworkConnectivityLevel)1));
        Assert.Equal((NetworkConnectivityLevel)3, UnityEngine.XboxOne.Network.GetNetworkConnectivityLevel());
    }

    [Fact]
    public void AsyncInitializationCallsBackOnce()
    {
        var levels = "";
        var network = UnityEngine.XboxOne.Network.NotifyOfNetworkInitializationAsync(l => levels += (int)l);
        int prefs = 0;
        var initialize = UnityEngine.XboxOne.PlayerPrefs.InitializeAsync(() => prefs++);
        // Drains each enumerator by hand in place of a coroutine runner; callbacks fire while the
        // enumerator is stepped.
        while (network.MoveNext()) {}
        while (initialize.MoveNext()) {}
        // One callback with level 3 gives "3"; a second callback would append another digit.
        Assert.Equal("3", levels);
        Assert.Equal(1, prefs);
        // A second request with a null callback yields nothing, so the first MoveNext already
        // returns false.
        Assert.False(UnityEngine.XboxOne.Network.NotifyOfNetworkInitializationAsync(null).MoveNext());
        Assert.False(UnityEngine.XboxOne.PlayerPrefs.InitializeAsync(null).MoveNext());
    }

    [Fact]
    public void Build()
    {
        Assert.Equal("XDK-tests", UnityEngine.XboxOne.Build.GetXDKName());
        Assert.Equal(180702, UnityEngine.XboxOne.Build.GetXDKVersion());
    }

    [Fact]
    public void PlayerPrefs()
    {
        UnityEngine.XboxOne.PlayerPrefs.Initialize();
        Assert.True(UnityEngine.XboxOne.PlayerPrefs.WillPlayerPrefsBlock());
    }

    [Fact]
    public void GraphicsAndHardware()
    {
        // The three setters are read back below to check that each property round-trips its value.
        UnityEngine.XboxOne.Graphics.currentPaperWhiteNits = 200f;
        UnityEngine.XboxOne.Graphics.renderAsLDR = 1;
        UnityEngine.XboxOne.Graphics.maxBrightnessOfTV = 1000f;
        Assert.Equal(200f, UnityEngine.XboxOne.Graphics.currentPaperWhiteNits);
        Assert.Equal(1, UnityEngine.XboxOne.Graphics.renderAsLDR);
        Assert.Equal(1000f, UnityEngine.XboxOne.Graphics.maxBrightnessOfTV);
        Assert.True(UnityEngine.XboxOne.Graphics.displayInHDR);
        Assert.Equal(911000000L, UnityEngine.XboxOne.Graphics.gpuCoreClockFrequency);
        Assert.Equal((HardwareVersion)2, UnityEngine.XboxOne.Hardware.version);
    }
}

public class SwitchTests
{
    [Fact]
    public void FMVTexturesGiveTheirOwnTextures()
    {
        var texture = new SwitchFMVTexture();
        texture.Create(1280, 720, SwitchFMVTexture.Type.R8G8);
        Assert.NotNull(texture.GetTexture());
        // Repeated calls on one object return the same instance, and a separate object gets a
        // different one.
        Assert.Same(texture.GetTexture(), texture.GetTexture());
        Assert.NotSame(texture.GetTexture(), new SwitchFMVTexture().GetTexture());
    }
}
