/*
 * Covers the SOLRENIX command queue and its status-reply parser. The queue tests follow the trace
 * lines to check that commands given while one awaits its reply wait in memory and leave in order.
 * The parser tests use addresses with no listener and play the switcher's reply lines on RX$
 * themselves, so the parsed feedback depends only on the driven text.
 */
using System.Net;
using Device;

// The SOLRENIX command queue, its errors, and the rules of its status parser.
public class SolrenixQueueTests
{
    [Fact]
    public void CommandsGivenWhileOneAwaitsItsReplyAreSentInOrderAfterItAndANackLetsTheNextGo()
    {
        var session = Session.Ready("127.0.0.21");
        var start = session.Printed.Length;
        // The three commands are driven back to back, so the second and third arrive while
        // DISPLAYSRC 1 still awaits its reply and must be queued.
        foreach (var line in new[] { "DISPLAYSOURCE 1", "SHARESOURCE 2", "LAPTOPSOURCE 3" }) session.Host.Drive(line);
        var at = session.WaitFor("Trace: Command sent : DISPLAYSRC 1\\r\\n\\r\\n", start);
        // Each wait starts at the previous match, which fixes the order: both are put in memory,
        // then SHARESRC leaves before LAPTOPSRC.
        at = session.WaitFor(line => line.StartsWith("Trace: Command SHARESRC 2\\r\\n put in memory"), "SHARESRC queued", at);
        at = session.WaitFor(line => line.StartsWith("Trace: Command LAPTOPSRC 3\\r\\n put in memory"), "LAPTOPSRC queued", at);
        at = session.WaitFor(line => line.StartsWith("Trace: Command SHARESRC 2\\r\\n From memory"), "SHARESRC sent", at);
        session.WaitFor(line => line.StartsWith("Trace: Command LAPTOPSRC 3\\r\\n From memory"), "LAPTOPSRC sent", at);
        foreach (var feedback in new[] { "DISPLAYSOURCE_FB = 1", "SHARESOURCE_FB = 2", "LAPTOPSOURCE_FB = 3" })
            session.WaitFor(feedback, start);

        start = session.Printed.Length;
        // HOSTMETTING 7 is expected to bring the command error trace; the DISPLAYSRC 2 given after
        // it must still be sent and its feedback follow.
        foreach (var line in new[] { "HOSTMETTING 7", "DISPLAYSOURCE 2" }) session.Host.Drive(line);
        at = session.WaitFor("Trace: Invalid selection or Command Error, plese check command", start);
        session.WaitFor("DISPLAYSOURCE_FB = 2", session.WaitSent("DISPLAYSRC 2", at));
    }

    [Fact]
    public void NoReplyWithinTwoSecondsMarksTheSwitcherDisconnected()
    {
        var power = Switcher.Listen(IPAddress.Parse("127.0.0.22"));
        var session = Session.Solrenix("127.0.0.22");
        session.WaitReady();
        // After the listener is cancelled, STATUS gets no reply; the line right after
        // DEVICECONNECTED_FB = 0 must be the no-reply error.
        power.Cancel();
        session.WaitFor("TELNETSOCKETSTATUS_FB = 4");
        session.Drive("STATUS 1");
        var at = session.WaitFor("DEVICECONNECTED_FB = 0", session.Printed.Length);
        Assert.Equal("Trace: Error No Reply from device\\r\\n", session.Printed[at + 1]);
    }

    // No switcher at this address: the test plays the switcher's answers on RX$ to a STATUS request.
    static Session AwaitingStatus(string address)
    {
        var session = Session.Solrenix(address);
        session.Drive("STATUS 1");
        return session;
    }

    [Fact]
    public void StatusKeysCountAtTheStartOfTheLineAndUsbHostFourReadsAsZero()
    {
        var session = AwaitingStatus("127.0.0.240");
        // PRIORUSBHOST=2 and PRIORDISPLAYSRC=3 must set only the priorities even though USBHOST
        // and DISPLAYSRC occur inside those keys; MAJOR=2 with MINOR=10 gives FIRMV 2.10.
        session.Drive(@"RX__DOLLAR__ PRIORUSBHOST=2\r\nUSBHOST=4\r\nPRIORDISPLAYSRC=3\r\nDISPLAYSRC=1\r\nMAJOR=2\r\nMINOR=10\r\nACK\r\n");
        Assert.Subset(session.Printed.ToHashSet(), new HashSet<string>
        {
            "USBPRIORITY_FB = 2", "USB_HOST_FB = 0", "DISPLAYPRIORITY_FB = 3", "DISPLAYSOURCE_FB = 1",
            "HOSTMETTING_FB = Custom HDMI/USB Routing", "FIRMV = 2.10", "DEVICECONNECTED_FB = 1",
        });
        // These values would appear if a key matched anywhere in a line rather than at its start.
        Assert.DoesNotContain("USB_HOST_FB = 2", session.Printed);
        Assert.DoesNotContain("DISPLAYSOURCE_FB = 3", session.Printed);
    }

    [Fact]
    public void ALineThatArrivesInPiecesIsGatheredWhole()
    {
        var session = AwaitingStatus("127.0.0.241");
        // The first piece stops mid-line; the value and ACK come in the second, and SHARESOURCE_FB
        // = 2 shows the pieces were joined before parsing.
        session.Host.Drive("RX__DOLLAR__ SHARESRC=");
        session.Drive(@"RX__DOLLAR__ 2\r\nACK\r\n");
        Assert.Contains("SHARESOURCE_FB = 2", session.Printed);
    }
}
