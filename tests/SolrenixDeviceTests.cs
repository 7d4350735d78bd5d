/*
 * Checks CEC power, CEC settings, USB device power and maintenance commands on a ready session,
 * each test on its own loopback address. WaitSent and WaitFor return the index of the line they
 * found, and the next wait starts from it, so every chain checks order as well as presence.
 */
using System.Diagnostics;

// SOLRENIX CEC, USB device power and maintenance over Telnet against the switcher stand-in.
public class SolrenixDeviceTests
{
    [Fact]
    public void CecPowerIsSentAndCecSettingsToggle()
    {
        var session = Session.Ready("127.0.0.18");
        session.Drive("DISPLAYCECPOWERON 1", "DISPLAYCECPOWEROFF 1");
        // CECPOWER 0 is searched from where CECPOWER 1 was found, so the off command must be sent
        // after the on command.
        session.WaitSent("CECPOWER 0", session.WaitSent("CECPOWER 1"));
        session.Drive("CECPASSTHOUGH 1");
        session.WaitFor("CECPASSTHOUGH_FB = 0", session.WaitSent("CECPASSTHROUGHEN 0"));
        session.Drive("AUTOHDMICECPOWER 1");
        var off = session.WaitFor("AUTOHDMICECPOWER_FB = 0", session.WaitSent("AUTOHDMICECPWR 0"));
        // The release sends nothing before the status read that follows it.
        session.Drive("AUTOHDMICECPOWER 0", "STATUS 1");
        // The slice from off to status covers exactly the span in which the release could have
        // sent something.
        var status = session.WaitSent("STATUS", off);
        Assert.DoesNotContain(session.Printed[off..status], line => line.Contains("AUTOHDMICECPWR 1"));
        session.Drive("AUTOHDMICECPOWER 1");
        // Searching from status means only an AUTOHDMICECPWR 1 sent by this push can match.
        session.WaitFor("AUTOHDMICECPOWER_FB = 1", session.WaitSent("AUTOHDMICECPWR 1", status));
    }

    [Fact]
    public void UsbDevicePowerIsSentPerHost()
    {
        var session = Session.Ready("127.0.0.19");
        session.Drive("USBDEVICEPOWER_ROOMPC 0", "USBDEVICEPOWER_LUSBC 0", "USBDEVICEPOWER_LHDMI 0", "USBDEVICEPOWER_NOHOST 0");
        // The four hosts map to indexes 0 to 3 in the order driven: ROOMPC, LUSBC, LHDMI, NOHOST.
        session.WaitSent("USBDEVEN 0 0");
        session.WaitSent("USBDEVEN 1 0");
        session.WaitSent("USBDEVEN 2 0");
        session.WaitSent("USBDEVEN 3 0");
        foreach (var feedback in new[] { "USBDEVICEPOWER_ROOMPC_FB = 0", "USBDEVICEPOWER_LUSBC_FB = 0", "USBDEVICEPOWER_LHDMI_FB = 0", "USBDEVICEPOWER_NOHOST_FB = 0" })
            session.WaitFor(feedback);
    }

    [Fact]
    public void MaintenanceCommandsAreSentAndFactoryDefaultReenablesTelnetAndReadsTheStatus()
    {
        var session = Session.Ready("127.0.0.20");
        session.Drive("REBOOT 1");
        session.WaitFor("Trace: Please Wait unit is rebooting", session.WaitSent("REBOOT"));
        session.Drive("VERSION 1", "HOST_BUTTON 1");
        session.WaitSent("VERSION");
        session.WaitSent("HOSTBUTTON");
        // Display source is first moved to 3 so the 0 read after the factory default is a value
        // that actually changed.
        session.Drive("DISPLAYSOURCE 3");
        session.WaitFor("DISPLAYSOURCE_FB = 3");
        session.Drive("FACTORYDEFAULT 1");
        var reset = session.WaitFor("Trace: Factory Reset please wait, will re-enable Telnet if control mode is IP", session.WaitSent("RSTR 0"));
        // Timing starts after the reset trace; TELNETEN 1 must come at least 3.5 s later, then a
        // STATUS after it that brings display source back to 0.
        var resetAt = Stopwatch.StartNew();
        var telnet = session.WaitSent("TELNETEN 1", reset);
        Assert.True(resetAt.Elapsed >= TimeSpan.FromSeconds(3.5));
        session.WaitFor("DISPLAYSOURCE_FB = 0", session.WaitSent("STATUS", telnet));
    }
}
