// Stand-in for the room switcher that the SOLRENIX module controls (a device, not rebuilt here). It keeps
// its settings in memory and answers the line protocol that the module's parser reads: every line ends
// in \r\n, a command is answered by its data lines and then ACK, and an unknown command or a value
// outside 0-3 by NACK alone.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Device;

public class Switcher
{
    static readonly string[] StatusKeys =
    [
        "MAJOR", "MINOR", "MAC", "IP", "SUBNET", "GATEWAY",
        "OPMODE", "USBHOST", "DISPLAYSRC", "SHARESRC", "LAPTOPSRC",
        "USBHOSTSWMODE", "DISPLAYSWMODE", "SHARESWMODE", "LAPTOPSWMODE",
        "PRIORUSBHOST", "PRIORDISPLAYSRC", "PRIORSHARESRC", "PRIORLAPTOPSRC", "PRIORHOSTMEETING",
        "LAPTOP-USBC", "LAPTOP-HDMI", "ROOMPC", "CECPASSTHROUGHEN", "AUTOHDMICECPWR",
        "USBDEVEN0", "USBDEVEN1", "USBDEVEN2", "USBDEVEN3", "HDBTLINK", "HDBTCABLEL",
    ];

    // The keys that "NAME v" stores; the status keys not among them, nor in Defaults, read 0.
    static readonly string[] Settable =
    [
        "OPMODE", "USBHOST", "DISPLAYSRC", "SHARESRC", "LAPTOPSRC",
        "USBHOSTSWMODE", "DISPLAYSWMODE", "SHARESWMODE", "LAPTOPSWMODE",
        "PRIORUSBHOST", "PRIORDISPLAYSRC", "PRIORSHARESRC", "PRIORLAPTOPSRC", "PRIORHOSTMEETING",
        "CECPASSTHROUGHEN", "AUTOHDMICECPWR",
    ];

    static readonly Dictionary<string, int> Defaults = new()
    {
        ["OPMODE"] = 1, ["LAPTOPSRC"] = 1,
        ["PRIORUSBHOST"] = 1, ["PRIORDISPLAYSRC"] = 1, ["PRIORSHARESRC"] = 1, ["PRIORLAPTOPSRC"] = 1,
        ["USBDEVEN0"] = 1, ["USBDEVEN1"] = 1, ["USBDEVEN2"] = 1, ["USBDEVEN3"] = 1,
        ["CECPASSTHROUGHEN"] = 1, ["AUTOHDMICECPWR"] = 1, ["SCALER0"] = 1, ["SCALER1"] = 1, ["SCALER2"] = 1,
    };

    // The switcher's own fixed settings: version, network, video inputs and HDBaseT link.
    readonly Dictionary<string, string> fixedSettings;
    Dictionary<string, int> settings = new(Defaults);

    public Switcher(string ip = "127.0.0.1") => fixedSettings = new()
    {
        ["MAJOR"] = "1", ["MINOR"] = "4", ["MAC"] = "02:00:00:5E:10:01", ["IP"] = ip,
        ["SUBNET"] = "255.255.255.0", ["GATEWAY"] = "0.0.0.0",
        ["LAPTOP-USBC"] = "1920x1080@60", ["LAPTOP-HDMI"] = "No Signal", ["ROOMPC"] = "3840x2160@30",
        ["HDBTLINK"] = "1", ["HDBTCABLEL"] = "35m",
    };

    // Answers each command line in the text.
    public string Answer(string text)
    {
        lock (this)
            return string.Concat(text.Split('\n').Where(line => line.Trim() != "").Select(line => AnswerLine(line.Trim().Split(' '))));
    }

    string AnswerLine(string[] words)
    {
        var values = words[1..].Select(word => int.TryParse(word, out var value) && value is >= 0 and <= 3 ? value : -1).ToArray();
        if (values.Contains(-1)) return "NACK\r\n";
        var data = "";
        switch (words[0], values.Length)
        {
            case ("STATUS", 0):
                data = string.Concat(StatusKeys.Select(key => $"{key}={fixedSettings.GetValueOrDefault(key) ?? settings.GetValueOrDefault(key).ToString()}\r\n"));
                break;
            case ("USBDEVEN", 2): settings["USBDEVEN" + values[0]] = values[1]; break;
            case ("HOSTMEETING", 1): settings["DISPLAYSRC"] = settings["USBHOST"] = values[0]; break;
            case ("SCALER", 1) when values[0] < 3: data = $"ENABLE={settings.GetValueOrDefault("SCALER" + values[0])}\r\n"; break;
            case ("SCALER", 2) when values[0] < 3: settings["SCALER" + values[0]] = values[1]; break;
            case ("RSTR", 1): settings = new(Defaults); break;
            case ("CECPOWER" or "TELNETEN", 1):
            case ("HOSTBUTTON" or "REBOOT" or "VERSION", 0):
                break;
            case (var name, 1) when Settable.Contains(name): settings[name] = values[0]; break;
            default: return "NACK\r\n";
        }
        return data + "ACK\r\n";
    }

    // Listens on TCP port 23 at the address and answers every line of every connection with one
    // switcher, until the source that it gives back is cancelled: then the switcher is off.
    public static CancellationTokenSource Listen(IPAddress address)
    {
        var switcher = new Switcher(address.ToString());
        var power = new CancellationTokenSource();
        var listener = new TcpListener(address, 23);
        listener.Start();
        power.Token.Register(listener.Stop);
        Task.Run(async () =>
        {
            while (!power.IsCancellationRequested)
            {
                var client = await listener.AcceptTcpClientAsync();
                power.Token.Register(client.Close);
                new Thread(() => switcher.Serve(client)) { IsBackground = true }.Start();
            }
        });
        return power;
    }

    void Serve(TcpClient client)
    {
        try
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.Latin1);
            for (string line; (line = reader.ReadLine()) != null;)
                stream.Write(Encoding.Latin1.GetBytes(Answer(line)));
        }
        catch (Exception e) when (e is IOException or ObjectDisposedException) { }
        client.Close();
    }
}
