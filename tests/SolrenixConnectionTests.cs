using System.Diagnostics;
using System.Net;
using Device;

// SOLRENIX over Telnet against the switcher stand-in, each test on a loopback address of its own.
public class SolrenixConnectionTests
{
    [Fact]
    public void EnableConnectsReadsTheScalersTwoSecondsLaterAndDisableDisconnects()
    {
        // The listener is started before the session so the first attempt can connect; the next
        // test covers the case where nothing is listening yet.
        Switcher.Listen(IPAddress.Parse("127.0.0.11"));
        var session = Session.Solrenix("127.0.0.11");
        session.WaitFor("TELNETSOCKETSTATUS_FB = 2");
        // The stopwatch starts only once the connected status has been printed, so it slightly
        // undercounts the real delay; the 1.8 s bound leaves 0.2 s of slack below the 2 s scaler
        // read.
        var connected = Stopwatch.StartNew();
        session.WaitFor("DISPLAYSCALER_FB = 1");
        Assert.True(connected.Elapsed >= TimeSpan.FromSeconds(1.8));
        session.WaitFor("SHARESCALER_FB = 1");
        session.WaitFor("LAPTOPSCALER_FB = 1");
        session.WaitReady();
        Assert.DoesNotContain("DISPLAYSCALER_FB = 0", session.Printed);   // the query's ACK keeps what was read
        // Disabling the module is expected to print socket status 5, distinct from the 2 seen
        // while connected.
        session.Drive("MODULE_ENABLE 0");
        session.WaitFor("TELNETSOCKETSTATUS_FB = 5");
    }

    [Fact]
    public void WithNoSwitcherListeningTheModuleTriesAgain()
    {
        var session = Session.Solrenix("127.0.0.12");
        session.WaitFor("TELNETSOCKETSTATUS_FB = 3");
        Switcher.Listen(IPAddress.Parse("127.0.0.12"));
        session.WaitFor("TELNETSOCKETSTATUS_FB = 2");
    }

    [Fact]
    public void StatusFillsEveryFeedbackAndPollWaitsUntilTheModuleIsReady()
    {
        Switcher.Listen(IPAddress.Parse("127.0.0.13"));
        var session = Session.Solrenix("127.0.0.13");
        session.WaitFor("TELNETSOCKETSTATUS_FB = 2");
        session.Drive("POLL 1");
        // POLL is driven while connected but before the module is ready; no command trace may
        // appear, so polling at this stage sends nothing.
        Assert.DoesNotContain(session.Printed, line => line.StartsWith("Trace: Command"));
        session.Drive("STATUS 1");
        // Waiting for HOSTMETTING_FB gives the STATUS reply time to be printed before the subset
        // check, which ignores order and extra lines.
        session.WaitFor("HOSTMETTING_FB = RoomPC");
        Assert.Subset(session.Printed.ToHashSet(), new HashSet<string>
        {
            "FIRMV = 1.4", "IP_ADDRESS = 127.0.0.13", "IP_SUBNETMASK = 255.255.255.0", "IP_GATEWAY = 0.0.0.0",
            "MAC_ADDRESS = 02:00:00:5E:10:01", "OPERATIONMODE_FB = 1", "USB_HOST_FB = 0", "DISPLAYSOURCE_FB = 0",
            "SHARESOURCE_FB = 0", "LAPTOPSOURCE_FB = 1", "USBSWITCHMODE_FB = 0", "DISPLAYSWITCHMODE_FB = 0",
            "SHARESWITCHMODE_FB = 0", "LAPTOPSWITCHMODE_FB = 0", "USBPRIORITY_FB = 1", "DISPLAYPRIORITY_FB = 1",
            "SHAREPRIORITY_FB = 1", "LAPTOPPRIORITY_FB = 1", "USBC_VIDEO_FB = 1920x1080@60",
            "LAPTOP_VIDEO_FB = No Signal", "ROOMPC_VIDEO_FB = 3840x2160@30", "CECPASSTHOUGH_FB = 1",
            "AUTOHDMICECPOWER_FB = 1", "USBDEVICEPOWER_ROOMPC_FB = 1", "USBDEVICEPOWER_LUSBC_FB = 1",
            "USBDEVICEPOWER_LHDMI_FB = 1", "USBDEVICEPOWER_NOHOST_FB = 1", "HOSTMEETINGPRIORITY_FB = 0",
            "LINK_FB = 1", "LINKLENGTH_FB = 35m", "DEVICECONNECTED_FB = 1",
        });
        // the scalers are read 2 s after connecting, and the status asked after them is the last one
        session.WaitSent("STATUS", session.WaitSent("SCALER 2") + 1);
        // POLL 0 then POLL 1 is driven up to 31 times, 300 ms apart (about 9 s in all), until the
        // lines printed during that try include the STATUS trace; slicing from before keeps
        // earlier STATUS sends from counting.
        for (var tries = 0; ; tries++)
        {
            var before = session.Printed.Length;
            session.Drive("POLL 0", "POLL 1");
            if (session.Printed[before..].Contains("Trace: Command sent : STATUS\\r\\n\\r\\n")) break;
            Assert.True(tries < 30, "POLL never sent STATUS");
            Thread.Sleep(300);
        }
    }
}
