/*
 * Checks the PS4Input and Utility bindings, PS4PlayerPrefs and Networking against the exact values
 * the tests expect. The input tests contrast the pad, aim and special controller families and keep
 * pads apart by index. The system tests write settings and read them back through their getters.
 * Static events are subscribed, fired with Engine.Raise or a trigger method, and then emptied
 * again, because their subscriber lists outlive each test.
 */
using System;
using UnityEngine;
using UnityEngine.PS4;
using Xunit;

public class PS4InputTests
{
    [Fact]
    public void MotionAndTouchComeFromTheDevice()
    {
        // Each reading comes from a different sensor call for pad 0, so mixing up acceleration,
        // gyro and orientation changes the result.
        Assert.Equal(0.5f, PS4Input.PadGetLastAcceleration(0).x);
        Assert.Equal(2f, PS4Input.PadGetLastGyro(0).z);
        Assert.Equal(1f, PS4Input.PadGetLastOrientation(0).w);
        PS4Input.GetLastTouchData(0, out int touchNum, out int x0, out int y0, out int id0, out int x1, out int y1, out int id1);
        // Only the touch count and the first touch point are checked; the second point and both
        // ids are read but not compared.
        Assert.Equal((1, 100, 200), (touchNum, x0, y0));
        PS4Input.PadSetMotionSensorState(0, true);
        PS4Input.PadSetTiltCorrectionState(0, true);
        PS4Input.PadSetAngularVelocityDeadbandState(0, false);
        PS4Input.PadResetOrientation(0);
    }

    [Fact]
    public void PadAimAndSpecialFamiliesReadTheirOwnEntries()
    {
        // The same index 0 gives 0.5 for the pad but -1 for aim, and pad 1 reads 0, so each family
        // and each index keeps separate entries.
        Assert.Equal(0.5f, PS4Input.PadGetLastAcceleration(0).x);
        Assert.Equal(-1f, PS4Input.AimGetLastAcceleration(0).x);
        Assert.Equal(3f, PS4Input.SpecialGetLastGyro(0).y);
        Assert.Equal(0f, PS4Input.AimGetLastGyro(0).y);
        Assert.Equal(0.25f, PS4Input.SpecialGetLastOrientation(0).x);
        Assert.Equal(0f, PS4Input.PadGetLastAcceleration(1).x);
        // Connection is also tracked per family: aim index 2 is connected while special index 2 is
        // not.
        Assert.True(PS4Input.AimIsConnected(2));
        Assert.False(PS4Input.SpecialIsConnected(2));
    }

    [Fact]
    public void ControllerInformationCarriesTheDeviceValues()
    {
        PS4Input.GetPadControllerInformation(0, out float density, out int resX, out int resY,
            out int deadLeft, out int deadRight, out PS4Input.ConnectionType connection);
        Assert.Equal((44.86f, 1920, 943, 13, 14), (density, resX, resY, deadLeft, deadRight));
        Assert.Equal(PS4Input.ConnectionType.RemoteDualshock4, connection);
        var info = new PS4Input.ControllerInformation();
        // The info object is filled through ref, and both its nested pad part and its device-class
        // part are checked.
        PS4Input.GetSpecialControllerInformation(0, 1, ref info);
        Assert.True(info.padControllerInformation.connected);
        Assert.Equal(PS4Input.DeviceClass.SteeringWheel, info.padDeviceClassExtendedInformation.deviceClass);
        Assert.Equal(900, info.padDeviceClassExtendedInformation.maxPhysicalWheelAngle);
        // Connection state is tracked per index: pad 1 is connected and pad 0 is not.
        Assert.True(PS4Input.PadIsConnected(1));
        Assert.False(PS4Input.PadIsConnected(0));
        Assert.Equal((int)PS4Input.DeviceType.DeviceAim, PS4Input.GetDeviceTypeForHandle(12));
        Assert.Equal(PS4Input.DeviceClass.Gun, PS4Input.GetDeviceClassForHandle(12));
    }

    [Fact]
    public void LightBarAndVibration()
    {
        PS4Input.PadSetLightBar(0, 255, 0, 0);
        PS4Input.AimSetLightSphere(0, 0, 255, 0);
        PS4Input.SpecialSetLightSphere(0, 0, 0, 255);
        PS4Input.PadResetLightBar(0);
        PS4Input.AimResetLightSphere(0);
        PS4Input.SpecialResetLightSphere(0);
        PS4Input.PadSetVibration(0, 200, 100);
        PS4Input.AimSetVibration(0, 1, 1);
        PS4Input.SpecialSetVibration(0, 0, 0);
        // MoveSetVibration is the only vibration call here that returns a status, which is
        // expected to be 0.
        Assert.Equal(0, PS4Input.MoveSetVibration(0, 0, 128));
    }

    [Fact]
    public void UsersHandlesAndDetails()
    {
        var handles = new int[4];
        // With room for four handles, two are returned and written to the first two slots, and the
        // rest stay 0.
        Assert.Equal(2, PS4Input.PadGetUsersHandles(4, handles));
        Assert.Equal(new[] { 10, 11, 0, 0 }, handles);
        Assert.Equal(2, PS4Input.PadGetUsersHandles(4));
        // The same array is reused: the aim call returns 1 and overwrites only slot 0 with 30, so
        // slot 1 keeps the 11 left by the pad call.
        Assert.Equal(1, PS4Input.AimGetUsersHandles2(4, handles));
        Assert.Equal(new[] { 30, 11, 0, 0 }, handles);
        var user = PS4Input.GetUsersDetails(0);
        Assert.Equal("Player1", user.userName);
        Assert.True(user.primaryUser);
        Assert.Equal(PS4Input.OnlineStatus.SignedIn, user.onlineStatus);
        Assert.Equal("Player1b", PS4Input.RefreshUsersDetails(0).userName);
    }

    [Fact]
    public void UserServiceEventsReachEverySubscriber()
    {
        // The event can be assigned directly, so it is cleared to null first; triggering it then
        // must not throw.
        PS4Input.OnUserServiceEvent = null;
        PS4Input.TriggerOnUserServiceEvent(1, 2);
        var seen = "";
        PS4Input.OnUserServiceEvent += (e, u) => seen += "a" + e + u;
        PS4Input.OnUserServiceEvent += (e, u) => seen += "b" + e + u;
        PS4Input.TriggerOnUserServiceEvent(1, 2);
        PS4Input.OnUserServiceEvent = null;
        // Both handlers ran once, in subscription order, each appending its letter and the two
        // arguments.
        Assert.Equal("a12b12", seen);
    }

    [Fact]
    public void MoveAndMouse()
    {
        Assert.Equal(4f, PS4Input.GetLastMoveAcceleration(0, 1).y);
        Assert.Equal(0x20, PS4Input.MoveGetButtons(0, 1));
        Assert.True(PS4Input.MoveIsConnected(0, 1));
        var primary = new int[2];
        // One primary handle is returned and written to slot 0 of the two-element array.
        Assert.Equal(1, PS4Input.MoveGetUsersMoveHandles(2, primary));
        Assert.Equal(new[] { 5, 0 }, primary);
        // Vector2 defines no Equals of its own, so Assert.Equal falls back to the default struct
        // comparison of x and y.
        Assert.Equal(new Vector2 { x = 640, y = 360 }, PS4Input.MouseGetPosition(0, 0));
        Assert.True(PS4Input.MouseIsConnected(0, 0));
        PS4Input.MouseSetUIFocused(0, 0, true);
        Assert.Equal(1, PS4Input.MouseGetButtons(0, 0));
    }
}

public class PS4SystemTests
{
    [Fact]
    public void UtilitySystemInformation()
    {
        Assert.Equal("NPXX00000", Utility.titleId);
        Assert.Equal("UP0000-NPXX00000_00", Utility.serviceId);
        Assert.Equal(Utility.SystemLanguage.ENGLISH_GB, Utility.systemLanguage);
        Assert.Equal(Utility.KernelCpuMode.KERNEL_CPUMODE_7CPU_NORMAL, Utility.cpuMode);
        Assert.True(Utility.neoMode);
        // Combining two flags with | and reading them back checks that the property keeps the
        // whole bit set.
        Utility.gpo = Utility.Gpo.Led0 | Utility.Gpo.Led3;
        Assert.Equal(Utility.Gpo.Led0 | Utility.Gpo.Led3, Utility.gpo);
        Assert.True(Utility.GetSystemServiceStatusFlag(Utility.SystemServiceFlag.InBackgroundExecution));
        Assert.False(Utility.GetSystemServiceStatusFlag(Utility.SystemServiceFlag.SystemUiOverlaid));
        Assert.Equal(42, Utility.GetApplicationParameter(1));
#pragma warning disable 618
        // The warning suppression allows the call to the obsolete method, which must throw
        // NotSupportedException.
        Assert.Throws<NotSupportedException>(() => Utility.GetSystemServiceRenderingMode());
#pragma warning restore 618
    }

    [Fact]
    public void SystemServiceEventsReachEverySubscriber()
    {
        // These fire before anyone subscribes, so they must not throw and must leave no output.
        Engine.Raise(typeof(Utility), "FireSystemServiceFlagEvent", 1, 1);
        Engine.Raise(typeof(Utility), "FireSystemServiceEvent", 0);
        var seen = "";
        Utility.SystemServiceFlagEventDelegate flag1 = (f, v) => seen += "1:" + f + v + ";";
        Utility.SystemServiceFlagEventDelegate flag2 = (f, v) => seen += "2:" + f + v + ";";
        Utility.SystemServiceEventDelegate service = t => seen += t + ";";
        Utility.onSystemServiceFlagEvent += flag1;
        Utility.onSystemServiceFlagEvent += flag2;
        Utility.onSystemServiceEvent += service;
        // The raw ints arrive as typed values: the expected text shows the flag by name and the 0
        // as False.
        Engine.Raise(typeof(Utility), "FireSystemServiceFlagEvent", 1, 0);
        // Raise takes an int, so the enum is cast; the handler receives it back as the enum and
        // prints its name.
        Engine.Raise(typeof(Utility), "FireSystemServiceEvent", (int)Utility.sceSystemServiceEventType.ON_RESUME);
        Utility.onSystemServiceFlagEvent -= flag1;
        Utility.onSystemServiceFlagEvent -= flag2;
        Utility.onSystemServiceEvent -= service;
        Assert.Equal("1:InBackgroundExecutionFalse;2:InBackgroundExecutionFalse;ON_RESUME;", seen);
    }

    [Fact]
    public void VideoOut()
    {
        // The port handle read once here is passed to every later video-out call that takes one.
        int handle = Utility.videoOutPortHandle;
        Assert.Equal(3, handle);
        Assert.Equal(Utility.VideoOutDeviceCapability.BT2020_PQ, Utility.GetVideoOutDeviceCapability(handle));
        var mode = new Utility.VideoOutMode { resolution = Utility.VideoOutResolution.Resolution1080P, depth = Utility.VideoOutColorDepth.Depth30BPP };
        // Set and then Get round-trip the requested mode, and GetRequestedVideoOutMode takes no
        // handle.
        Assert.Equal(0, Utility.SetRequestedVideoOutMode(handle, ref mode));
        Assert.Equal(0, Utility.GetRequestedVideoOutMode(out Utility.VideoOutMode read));
        Assert.Equal(Utility.VideoOutResolution.Resolution1080P, read.resolution);
        Assert.Equal(Utility.VideoOutColorDepth.Depth30BPP, read.depth);
        Assert.Equal(0, Utility.GetVideoOutResolutionStatus(handle, out Utility.VideoOutResolutionStatus status));
        Assert.Equal((3840u, 2160u, 40.5f), (status.fullWidth, status.fullHeight, status.screenSizeInInch));
        Assert.Equal((1920, 1080), (Utility.videoOutPaneWidth, Utility.videoOutPaneHeight));
        Utility.videoOutPixelFormat = Utility.VideoOutPixelFormat.HDR;
        Assert.Equal(Utility.VideoOutPixelFormat.HDR, Utility.videoOutPixelFormat);
    }

    [Fact]
    public void ApplicationControl()
    {
        Utility.HideStartupImage();
        Assert.Equal(0, Utility.RemoteplayApprove());
        Assert.Equal(0, Utility.RemoteplayGetConnectionStatus(1, out Utility.RemoteplayConnectionStatus remote));
        Assert.Equal(Utility.RemoteplayConnectionStatus.CONNECT, remote);
        Utility.SetMemoryTickerOutput(true);
        Utility.SetFPSTickerOutput(false);
        Assert.Equal(0, Utility.ExitAndStartNewProject("/app0/next.self", "-x"));
        Assert.Equal("/app0/", Utility.GetFileSystemRoot());
        Assert.Equal("/app0/launcher.self", Utility.GetLauncherPath());
        Assert.Equal("-level 2", Utility.GetLauncherArguments());
        Assert.Equal(0, Utility.SetFileSystemOverlay("/data/a", "/app0/a", 0, 1));
        // 1L << 30 is 1073741824, so the expected free space is exactly 1 GiB.
        Assert.Equal(1L << 30, Utility.TemporaryDataAvailableSpace);
        Assert.Equal(0, Utility.RazorCpuStartCapture());
    }

    [Fact]
    public void PlayerPrefsTitlesUserAndBytes()
    {
        // The user id is set before the titles, and both must still hold their values at the
        // assertions.
        PS4PlayerPrefs.userId = 3;
        PS4PlayerPrefs.SetTitleStrings("Title", "Sub", "Detail");
        Assert.Equal(3, PS4PlayerPrefs.userId);
        Assert.Equal(("Title", "Sub", "Detail"), (PS4PlayerPrefs.title, PS4PlayerPrefs.subTitle, PS4PlayerPrefs.detail));
        PS4PlayerPrefs.userParam = 8;
        Assert.Equal(8, PS4PlayerPrefs.userParam);
        PS4PlayerPrefs.LoadFromByteArray(new byte[] { 1, 2, 255 });
        // The bytes, including 255 at the top of the byte range, come back unchanged after a load
        // and a save.
        Assert.Equal(new byte[] { 1, 2, 255 }, PS4PlayerPrefs.SaveToByteArray());
    }

    [Fact]
    public void NetworkingSettingsAndCertificates()
    {
        Networking.enableUDPP2P = true;
        Networking.httpPoolSize = 65536;
        Networking.httpsFlags = Networking.HttpsFlags.ServerVerify | Networking.HttpsFlags.Sni;
        Assert.True(Networking.enableUDPP2P);
        Assert.Equal(65536, Networking.httpPoolSize);
        Assert.Equal(Networking.HttpsFlags.ServerVerify | Networking.HttpsFlags.Sni, Networking.httpsFlags);
        Networking.AddCertificatePath("/app0/ca.pem", Networking.HttpCertificate.RootCA);
        Networking.ClearCertificates();
    }
}
