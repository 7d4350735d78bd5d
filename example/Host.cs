// The host's part, as a SIMPL Windows program on the control processor plays it: it creates a module,
// initialises it, sets its parameters, runs its FunctionMain, drives its inputs and prints its outputs, traces and errors.
// Signals are named as the module names them.
using System.Reflection;
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;

public class Host
{
    public readonly SplusObject Module;
    readonly Action<string> print;

    public Host(string module, IEnumerable<string> parameters, Action<string> print)
    {
        this.print = print;
        Module = module switch
        {
            "ANALOGUETOSTRING" => new UserModule_ANALOGUETOSTRING.UserModuleClass_ANALOGUETOSTRING(module, "1", CrestronStringEncoding.eEncodingASCII),
            "SOLRENIX" => new UserModule_SOLRENIX.UserModuleClass_SOLRENIX(module, "1", CrestronStringEncoding.eEncodingASCII),
            _ => throw new ArgumentException($"No module {module}: ANALOGUETOSTRING or SOLRENIX"),
        };
        Module.LogosSplusInitialize();
        Module.LogosSimplSharpInitialize();
        var outputs = Module.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
            .Where(field => field.GetValue(Module) is AnalogOutput or StringOutput)
            .ToDictionary(field => field.GetValue(Module), field => field.Name);
        Module.OutputChanged += (signal, value) => print($"{outputs[signal]} = {Escape(value)}");
        Module.Traced += text => print("Trace: " + Escape(text));
        Module.ErrorReported += text => print("Error: " + text);
        foreach (var parameter in parameters)
        {
            var (name, value) = Split(parameter, '=');
            if (Signal(name) is StringParameter signal) signal.UpdateValue(value);
            else print($"No parameter {name}");
        }
        // In Serial mode TX$ and RX$ are wired to the switcher stand-in, as to the switcher's serial port:
        // its answers come into RX$ after the handler that wrote TX$ has ended.
        if (Signal("COMMMODE") is StringParameter mode && mode == "Serial")
        {
            var switcher = new Device.Switcher();
            var (tx, rx) = (Signal("TX__DOLLAR__"), (BufferInput)Signal("RX__DOLLAR__"));
            Module.OutputChanged += (signal, value) => { if (signal == tx) rx.Set(switcher.Answer(value)); };
        }
        Module.FunctionMain(null);
    }

    // A line "NAME value": 0 or 1 for a digital input, a number for an analog one, text for a serial one.
    public void Drive(string line)
    {
        var (name, value) = Split(line.Trim(), ' ');
        try
        {
            switch (Signal(name))
            {
                case DigitalInput digital: digital.Set(ushort.Parse(value)); break;
                case AnalogInput analog: analog.Set(ushort.Parse(value)); break;
                case BufferInput serial: serial.Set(value.Replace("\\r", "\r").Replace("\\n", "\n")); break;
                default: print($"No input {name}"); break;
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException) { print($"{name}: {e.Message}"); }
    }

    object Signal(string name)
    {
        var parts = Regex.Match(name, @"^(\w+)(?:\[(\d+)\])?$");
        var signal = Module.GetType().GetField(parts.Groups[1].Value, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(Module);
        if (!parts.Groups[2].Success) return signal;
        try { return signal is InOutArray<StringParameter> array ? array[long.Parse(parts.Groups[2].Value)] : null; }
        catch (Exception e) when (e is IndexOutOfRangeException or OverflowException) { return null; }
    }

    static (string, string) Split(string text, char separator)
    {
        var at = text.IndexOf(separator);
        return at < 0 ? (text, "") : (text[..at], text[(at + 1)..]);
    }

    static string Escape(string text) => text.Replace("\r", "\\r").Replace("\n", "\\n");
}
