// A module loaded by the example's Host, with what it prints collected for the tests.
sealed class Session
{
    readonly List<string> printed = new();
    public readonly Host Host;

    public Session(string module, params string[] parameters) =>
        Host = new Host(module, parameters, line => { lock (printed) printed.Add(line); });

    public string[] Printed
    {
        get { lock (printed) return printed.ToArray(); }
    }

    // Drives each input line in turn and lets the module handle it.
    public void Drive(params string[] lines)
    {
        foreach (var line in lines)
        {
            Host.Drive(line);
            // Every handler for a line must finish before the next line is driven, so Printed is
            // complete. A module still busy after 3 s fails the test.
            Assert.True(Host.Module.WaitUntilIdle(3000));
        }
    }

    // Waits until the module has printed the line (after the first `after` lines), and gives its place.
    public int WaitFor(string line, int after = 0) => WaitFor(printed => printed == line, line, after);

    // Waits until the module (with DEBUG 1) has traced sending the command, at once or from its queue.
    public int WaitSent(string command, int after = 0) => WaitFor(
        printed => printed == $"Trace: Command sent : {command}\\r\\n\\r\\n" || printed.StartsWith($"Trace: Command {command}\\r\\n From memory"),
        "sent " + command, after);

    public int WaitFor(Predicate<string> match, string what, int after = 0)
    {
        // Polls every 20 ms for up to 10 s. The search starts at index `after`, so lines printed
        // before it are skipped. A miss fails and lists everything printed.
        var end = DateTime.UtcNow.AddSeconds(10);
        for (int at; DateTime.UtcNow < end; Thread.Sleep(20))
            if ((at = Array.FindIndex(Printed, after, match)) >= 0) return at;
        throw new Xunit.Sdk.XunitException($"not printed: {what}\n{string.Join("\n", Printed)}");
    }

    // The SOLRENIX module over IP to the address, with DEBUG on, enabled.
    public static Session Solrenix(string address)
    {
        var session = new Session("SOLRENIX", "COMMMODE=IP", "IP=" + address);
        session.Drive("DEBUG 1", "MODULE_ENABLE 1");
        return session;
    }

    // Connected, scalers read and the status after them answered: the module is quiet.
    public void WaitReady() => WaitFor("FIRMV = 1.4");

    // The SOLRENIX module, ready, with a switcher stand-in at the address.
    public static Session Ready(string address)
    {
        Device.Switcher.Listen(System.Net.IPAddress.Parse(address));
        var session = Solrenix(address);
        session.WaitReady();
        return session;
    }
}
