// SOLRENIX in Serial mode: the example wires TX$ and RX$ to the switcher stand-in.
public class SolrenixSerialTests
{
    [Fact]
    public void PollFillsTheFeedbackAtOnceAndCommandsGoOutOnTx()
    {
        var session = new Session("SOLRENIX", "COMMMODE=Serial");
        // In Serial mode POLL writes STATUS on TX$ and the feedback is filled at once, with no
        // wait before the subset check.
        session.Drive("MODULE_ENABLE 1", "POLL 1");
        Assert.Subset(session.Printed.ToHashSet(), new HashSet<string>
        {
            "TX__DOLLAR__ = STATUS\\r\\n", "FIRMV = 1.4", "IP_ADDRESS = 127.0.0.1", "DISPLAYSOURCE_FB = 0",
            "LINKLENGTH_FB = 35m", "HOSTMETTING_FB = RoomPC", "DEVICECONNECTED_FB = 1",
        });
        var start = session.Printed.Length;
        session.Drive("DISPLAYSOURCE 2");
        // The outgoing DISPLAYSRC 2 must be the very first line printed after the drive.
        Assert.Equal("TX__DOLLAR__ = DISPLAYSRC 2\\r\\n", session.Printed[start]);
        session.WaitFor("DISPLAYSOURCE_FB = 2", start);
    }
}
