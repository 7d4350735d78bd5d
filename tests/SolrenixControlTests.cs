// SOLRENIX routing and switching over Telnet against the switcher stand-in.
public class SolrenixControlTests
{
    [Fact]
    public void RoutingCommandsAreSentAndTheFeedbackFollowsTheStatusAfterTheirAck()
    {
        var session = Session.Ready("127.0.0.14");
        // Ready is expected to return with the initial feedback already printed, since RoomPC is
        // required here before any command is driven.
        Assert.Contains("HOSTMETTING_FB = RoomPC", session.Printed);
        // Only lines printed after this index are checked, so the DISPLAYSOURCE and USB_HOST
        // values from the initial status can't satisfy the subset.
        var start = session.Printed.Length;
        session.Drive("HOSTMETTING 1");
        session.WaitFor("HOSTMETTING_FB = Laptop USB-C");
        Assert.Subset(session.Printed[start..].ToHashSet(), new HashSet<string> { "DISPLAYSOURCE_FB = 1", "USB_HOST_FB = 1" });
        session.Drive("HOSTMETTING 3");
        session.WaitFor("HOSTMETTING_FB = None");
        start = session.Printed.Length;
        // Display 2 together with USB host 2 is expected to read back as the Laptop HDMI host
        // meeting; searching from start keeps earlier names from matching.
        session.Drive("DISPLAYSOURCE 2", "USB_HOST 2", "SHARESOURCE 3", "LAPTOPSOURCE 2");
        session.WaitFor("HOSTMETTING_FB = Laptop HDMI", start);
        session.WaitFor("SHARESOURCE_FB = 3", start);
        session.WaitFor("LAPTOPSOURCE_FB = 2", start);
        // Moving only the USB host to 0 while the display stays on 2 breaks that pairing, so the
        // host meeting reads as custom routing.
        session.Drive("USB_HOST 0");
        session.WaitFor("HOSTMETTING_FB = Custom HDMI/USB Routing");
        // Each of these values must be rejected: none may show up as an outgoing SRC or USBHOST
        // command anywhere in the printed lines.
        session.Drive("DISPLAYSOURCE 4", "SHARESOURCE 9", "USB_HOST 4", "LAPTOPSOURCE 4", "LAPTOPSOURCE 0");
        Assert.DoesNotContain(session.Printed, line => line.Contains("SRC 4") || line.Contains("SRC 9") || line.Contains("SRC 0") || line.Contains("USBHOST 4"));
    }

    [Fact]
    public void SwitchModesAndPrioritiesAreSentOnlyInOperationModeTwo()
    {
        var session = Session.Ready("127.0.0.15");
        // Before OPERATIONMODE 2 both commands are refused: the trace appears exactly twice, once
        // per command, and neither outgoing string is printed.
        session.Drive("USBSWITCHMODE 1", "LAPTOPPRIORITY 2");
        Assert.Equal(2, session.Printed.Count(line => line == "Trace: Not supported in current Operation Mode"));
        Assert.DoesNotContain(session.Printed, line => line.Contains("USBHOSTSWMODE 1") || line.Contains("PRIORLAPTOPSRC 2"));
        session.Drive("OPERATIONMODE 2");
        session.WaitFor("OPERATIONMODE_FB = 2");
        // Once the mode feedback reads 2, all eight switch-mode and priority commands go out and
        // each feedback must show its driven value.
        session.Drive("USBSWITCHMODE 1", "DISPLAYSWITCHMODE 2", "SHARESWITCHMODE 3", "LAPTOPSWITCHMODE 1",
            "USBPRIORITY 2", "DISPLAYPRIORITY 3", "SHAREPRIORITY 2", "LAPTOPPRIORITY 3");
        foreach (var feedback in new[] { "USBSWITCHMODE_FB = 1", "DISPLAYSWITCHMODE_FB = 2", "SHARESWITCHMODE_FB = 3",
                     "LAPTOPSWITCHMODE_FB = 1", "USBPRIORITY_FB = 2", "DISPLAYPRIORITY_FB = 3", "SHAREPRIORITY_FB = 2", "LAPTOPPRIORITY_FB = 3" })
            session.WaitFor(feedback);
    }

    [Fact]
    public void HostMeetingPriorityFeedbackIsSetOnTheAck()
    {
        var session = Session.Ready("127.0.0.16");
        session.Drive("HOSTMEETINGPRIORITY 2");
        // The feedback is searched from the index where PRIORHOSTMEETING 2 was sent, so it has to
        // follow that send.
        session.WaitFor("HOSTMEETINGPRIORITY_FB = 2", session.WaitSent("PRIORHOSTMEETING 2"));
    }

    [Fact]
    public void ScalerPushesToggleTheirScalerAndTheAckSetsTheFeedback()
    {
        var session = Session.Ready("127.0.0.17");
        // Each push toggles its scaler from the 1 read at connect to 0, sending SCALER with index
        // 0, 1 or 2 for display, share and laptop.
        session.Drive("DISPLAYSCALER 1", "SHARESCALER 1", "LAPTOPSCALER 1");
        session.WaitFor("DISPLAYSCALER_FB = 0", session.WaitSent("SCALER 0 0"));
        session.WaitFor("SHARESCALER_FB = 0", session.WaitSent("SCALER 1 0"));
        session.WaitFor("LAPTOPSCALER_FB = 0", session.WaitSent("SCALER 2 0"));
        // Driving 0 and then 1 is expected to toggle the display scaler back to 1.
        session.Drive("DISPLAYSCALER 0", "DISPLAYSCALER 1");
        session.WaitFor("DISPLAYSCALER_FB = 1", session.WaitSent("SCALER 0 1"));
    }
}
