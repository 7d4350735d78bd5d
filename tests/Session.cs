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
            Assert.True(Host.Module.WaitUntilIdle(3000));
        }
    }

    // Waits until the module has printed the line (after the first `after` lines), and gives its place.
    public int WaitFor(string line, int after = 0, int seconds = 6)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        for (int at; DateTime.UtcNow < end; Thread.Sleep(20))
            if ((at = Array.IndexOf(Printed, line, after)) >= 0) return at;
        throw new Xunit.Sdk.XunitException($"not printed: {line}\n{string.Join("\n", Printed)}");
    }
}
