/*
 * Checks the Wii U GamePad, Remote, MotionPlus, Core, Save, AutoConnection, PlayerPrefsHelper and
 * Notification bindings against fixed device values. It then tests the button-mask helpers of each
 * state type directly. The settings tests write a value and expect the getter to return it. The
 * per-channel tests show that a setting on one channel leaves another channel alone. Notification
 * callbacks are fired by name with Engine.Raise, and the handlers are cleared afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.WiiU;
using Xunit;

public class WiiUTests
{
    [Fact]
    public void GamePadInputComesFromTheDevice()
    {
        var pad = GamePad.access;
        var state = pad.state;
        Assert.True(state.IsPressed((GamePadButton)0x8000));
        Assert.True(state.IsTriggered((GamePadButton)0x8000));
        Assert.True(state.headphones);
        Assert.Equal(0.5f, state.lStick.x);
        // stateCount reports 3 buffered states, while the read below returns 2 for a two-element
        // array.
        Assert.Equal(3, pad.stateCount);
        Assert.Equal((GamePadError)1, pad.error);
        var states = new GamePadState[2];
        // ReadStatesNonAlloc writes into the caller's array and returns how many entries it
        // filled, here 2; the second entry's hold is 4.
        Assert.Equal(2, pad.ReadStatesNonAlloc(states));
        Assert.Equal(4u, states[1].hold);
    }

    [Fact]
    public void GamePadSensorAndStickSettingsReadBack()
    {
        var pad = GamePad.access;
        // Each setter is checked through its matching getter's out parameters, in the same
        // argument order.
        pad.SetAccParam(0.25f, 2f);
        pad.GetAccParam(out float playRadius, out float sensitivity);
        Assert.Equal((0.25f, 2f), (playRadius, sensitivity));
        pad.SetLeftStickClampThreshold(100, 10);
        pad.GetLeftStickClampThreshold(out int max, out int min);
        Assert.Equal((100, 10), (max, min));
        pad.SetGyroAccReviseParam(0.5f, 3f);
        pad.GetGyroAccReviseParam(out float revisePw, out float reviseRange);
        Assert.Equal((0.5f, 3f), (revisePw, reviseRange));
        pad.gyroZeroDriftMode = (GyroZeroDriftMode)2;
        Assert.Equal((GyroZeroDriftMode)2, pad.gyroZeroDriftMode);
        pad.stickCrossClamp = true;
        Assert.True(pad.stickCrossClamp);
    }

    [Fact]
    public void GamePadRumbleLeavesThePatternAlone()
    {
        var pattern = new byte[] { 0xF0, 0x0F };
        GamePad.access.ControlMotor(pattern, 16);
        GamePad.access.StopMotor();
        // The rumble pattern array must come back unchanged after ControlMotor and StopMotor.
        Assert.Equal(new byte[] { 0xF0, 0x0F }, pattern);
    }

    [Fact]
    public void RemoteInputComesFromTheDeviceForItsChannel()
    {
        var remote = Remote.Access(1);
        var state = remote.state;
        // Channel 1 reports a held button, while channel 0 below reads a hold of 0, so state is
        // kept per channel.
        Assert.True(state.IsPressed((RemoteButton)0x10));
        Assert.Equal((RemoteError)0, state.err);
        // The Classic and Pro Controller states are reached through the remote's state, and each
        // tests release on its own mask.
        Assert.True(state.classic.IsReleased((ClassicButton)2));
        Assert.True(state.pro.IsReleased((ProControllerButton)2));
        Assert.True(state.pro.charge);
        Assert.Equal(Remote.Status.Enabled, Remote.status);
        Assert.Equal((RemoteDataFormat)7, remote.GetDataFormat());
        // Probe returns an error code, 0 here, and gives the device type through the out
        // parameter.
        Assert.Equal((RemoteError)0, remote.Probe(out RemoteDevType type));
        Assert.Equal((RemoteDevType)3, type);
        Assert.Equal(0, Remote.Access(0).state.hold);
    }

    [Fact]
    public void RemoteSettingsDpdBalanceBoardAndMouse()
    {
        var remote = Remote.Access(2);
        // sensorHeight and the DPD calls belong to the channel 2 instance, while the balance board
        // and mouse settings are static on Remote.
        remote.sensorHeight = 1.5f;
        Assert.Equal(1.5f, remote.sensorHeight);
        remote.EnableDPD();
        Assert.Equal(1, remote.CalibrateDPD());
        Remote.allowBalanceBoard = true;
        Assert.True(Remote.allowBalanceBoard);
        Assert.Equal((RemoteError)0, Remote.ControlBalanceBoard((BalanceBoardCommand)1));
        Remote.mouseSensitivity = new Vector2 { x = 2, y = 3 };
        Assert.Equal(3f, Remote.mouseSensitivity.y);
        Remote.SetMouseButtonMapping(0, (RemoteButton)0x800);
        Remote.mouseController = 2;
        Assert.Equal(2, Remote.mouseController);
    }

    [Fact]
    public void RemoteRumbleAndSpeaker()
    {
        var remote = Remote.Access(2);
        remote.motorRumble = true;
        Assert.True(remote.motorRumble);
        remote.PlayRumblePattern(new byte[] { 1 }, 8);
        Assert.True(remote.rumblePatternPlaying);
        remote.speakerActive = true;
        remote.audioVolume = 0.75f;
        Assert.True(remote.speakerActive);
        Assert.Equal(0.75f, remote.audioVolume);
    }

    [Fact]
    public void MotionPlusSettingsBelongToTheirChannel()
    {
        var one = MotionPlus.Access(1);
        // MotionPlus is reached two ways: by channel directly, or through a remote's motionPlus
        // property.
        var two = Remote.Access(2).motionPlus;
        one.Enable((MotionPlusMode)5);
        Assert.Equal((MotionPlusMode)5, one.mode);
        Assert.Equal(0.5f, one.calibrationProgress);
        one.SetAngle(new Vector3 { x = 1 });
        one.SetMagnification(new Vector3 { y = 2 });
        one.accReviseParam = new Vector2 { x = 0.5f, y = 0.25f };
        // Setting channel 2 after channel 1 must not overwrite channel 1, which still reads 0.25
        // for y.
        two.accReviseParam = new Vector2 { x = 4 };
        Assert.Equal(0.25f, one.accReviseParam.y);
        Assert.Equal(4f, two.accReviseParam.x);
        one.zeroPlayParam = 0.1f;
        // Channel 3 was never set, so it still reads 0 after channel 1 got 0.1.
        Assert.Equal(0f, MotionPlus.Access(3).zeroPlayParam);
    }

    [Fact]
    public void CoreScreensAndSystem()
    {
        Core.tvSource = 2;
        Core.gamePadSource = 1;
        Assert.Equal(2, Core.tvSource);
        Assert.Equal(1, Core.gamePadSource);
        // The GamePad screen is 854 wide and the TV is 1080 high, each read by display index.
        Assert.Equal(854f, Core.GetScreenWidth(DisplayIndex.GamePad));
        Assert.Equal(1080f, Core.GetScreenHeight(DisplayIndex.TV));
        Assert.Equal(300, Core.secondsBeforeAPD);
        Core.homeMenuEnabled = true;
        Core.screenCapturePermission = true;
        Assert.True(Core.homeMenuEnabled && Core.screenCapturePermission);
        Core.printMemoryStats();
        Assert.Equal("<WiiU_AccountName>", Core.accountName);
    }

    [Fact]
    public void SaveAccountsAndCommands()
    {
        Assert.Equal(1, Save.accountNo);
        Assert.Equal(255, Save.commonAccountNo);
        Assert.True(Save.saveSystemInitialized);
        Assert.Equal("/vol/save/common", Save.commonAccountPath);
        // The save command is obtained for the current account number, 1.
        var command = Save.SaveCommand(Save.accountNo);
        Assert.Equal(Save.FSStatus.OK, command.GetFreeSpaceSize(out long freeSpace, Save.FSRetFlag.None));
        Assert.Equal(1048576L, freeSpace);
        Assert.Equal(Save.FSStatus.StorageFull, command.FlushQuota(Save.FSRetFlag.All));
        Assert.Equal(Save.FSStatus.OK, command.RollbackQuota(Save.FSRetFlag.None));
        Assert.Equal(Save.FSStatus.OK, command.ChangeGroupMode("/vol/save/1", Save.FSMode.GrpRW, Save.FSRetFlag.None));
    }

    [Fact]
    public void AutoConnectionWrappersReturnWhatTheEngineFilled()
    {
        // Each call returns its own NNResult, and connectResult is separate from the value Connect
        // returned.
        Assert.Equal(-1, AutoConnection.Connect().value);
        Assert.Equal(7, AutoConnection.ConnectAsync().value);
        Assert.Equal(9, AutoConnection.Close().value);
        Assert.Equal(11, AutoConnection.connectResult.value);
        Assert.Equal(AutoConnection.Status.Processing, AutoConnection.connectStatus);
        Assert.Equal(AutoConnection.Status.Failed, AutoConnection.closeStatus);
        Assert.True(AutoConnection.applicationConnected);
        Assert.Equal(0x7F000001u, AutoConnection.address);
        Assert.Equal(1234u, AutoConnection.lastErrorCode);
    }

    [Fact]
    public void PlayerPrefsRawDataIsEmptyAndAssigningLogs()
    {
        Assert.Empty(PlayerPrefsHelper.rawData);
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // Console output is redirected to a StringWriter and restored in finally, so later tests
        // print to the console even if the setter throws.
        try { PlayerPrefsHelper.rawData = new byte[] { 1 }; }
        finally { Console.SetOut(console); }
        // Assigning rawData is expected to print a message containing this text.
        Assert.Contains("not supported", output.ToString());
    }

    [Fact]
    public void NotificationsReachTheirHandlersWithTheReason()
    {
        var reasons = "";
        Notification.OnSuspend += r => reasons += "suspend " + r + ";";
        Notification.OnResume += r => reasons += "resume " + r + ";";
        // Each raise passes its reason through to the handler, which appends it by name.
        Engine.Raise(typeof(Notification), "NotifySuspend", Notification.EventReason.HomeMenu);
        Engine.Raise(typeof(Notification), "NotifyResume", Notification.EventReason.ErrorViewer);
        // OnSuspend and OnResume can be assigned, so setting them to null removes every handler;
        // the Shutdown raise after that must add nothing.
        Notification.OnSuspend = null;
        Notification.OnResume = null;
        Engine.Raise(typeof(Notification), "NotifySuspend", Notification.EventReason.Shutdown);
        Assert.Equal("suspend HomeMenu;resume ErrorViewer;", reasons);
    }
}

/// <summary>
/// Tests the button helpers of each state type with one bit in each mask, so a helper that reads
/// the wrong field fails.
/// </summary>
public class ButtonRuleTests
{
    [Fact]
    public void GamePadStateTestsEachBitmaskOnItsOwn()
    {
        var s = new GamePadState { hold = 0x1, trig = 0x2, release = 0x4 };
        Assert.True(s.IsPressed((GamePadButton)0x1));
        // Bit 0x2 is set only in trig, so IsPressed, which reads hold, must return false.
        Assert.False(s.IsPressed((GamePadButton)0x2));
        Assert.True(s.IsTriggered((GamePadButton)0x2));
        Assert.False(s.IsTriggered((GamePadButton)0x1));
        Assert.True(s.IsReleased((GamePadButton)0x4));
        Assert.False(s.IsReleased((GamePadButton)0x1));
    }

    [Fact]
    public void RemoteStateTestsEachBitmaskOnItsOwn()
    {
        var s = new RemoteState { hold = 0x1, trig = 0x2, release = 0x4 };
        Assert.True(s.IsPressed((RemoteButton)0x1));
        Assert.False(s.IsPressed((RemoteButton)0x2));
        Assert.True(s.IsTriggered((RemoteButton)0x2));
        // 0x4 is set only in release, so IsTriggered must ignore it.
        Assert.False(s.IsTriggered((RemoteButton)0x4));
        Assert.True(s.IsReleased((RemoteButton)0x4));
        Assert.False(s.IsReleased((RemoteButton)0x1));
    }

    [Fact]
    public void ClassicStateTestsEachBitmaskOnItsOwn()
    {
        var s = new ClassicState { hold = 0x1, trig = 0x2, release = 0x80000000 };
        Assert.True(s.IsPressed((ClassicButton)0x1));
        Assert.False(s.IsPressed((ClassicButton)0x2));
        Assert.True(s.IsTriggered((ClassicButton)0x2));
        Assert.False(s.IsTriggered((ClassicButton)0x1));
        // 0x80000000 does not fit the enum's int base, so the cast needs unchecked; here release
        // holds the top bit.
        Assert.True(s.IsReleased(unchecked((ClassicButton)0x80000000)));
        Assert.False(s.IsReleased((ClassicButton)0x1));
    }

    [Fact]
    public void ProControllerStateTestsEachBitmaskOnItsOwn()
    {
        var s = new ProControllerState { hold = 0x1, trig = 0x2, release = 0x4 };
        Assert.True(s.IsPressed((ProControllerButton)0x1));
        // 0x4 is set only in release, so it must not count as held.
        Assert.False(s.IsPressed((ProControllerButton)0x4));
        Assert.True(s.IsTriggered((ProControllerButton)0x2));
        Assert.False(s.IsTriggered((ProControllerButton)0x1));
        Assert.True(s.IsReleased((ProControllerButton)0x4));
        Assert.False(s.IsReleased((ProControllerButton)0x2));
    }
}
