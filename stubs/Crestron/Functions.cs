// Stand-in for the SIMPL+ runtime of a Crestron control processor (not rebuilt here): the SIMPL+ library
// functions that the compiled modules call. Positions count from 1, as in SIMPL+.
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) => value != 0;
        public static int BoolToInt(bool value) => value ? 1 : 0;
        public static int Not(int value) => value == 0 ? 1 : 0;

        public static int Length(CrestronString text) => text.ToString().Length;

        // The position of match in source, or 0 when it is absent.
        public static int Find(CrestronString match, CrestronString source) =>
            source.ToString().IndexOf(match.ToString(), StringComparison.Ordinal) + 1;

        public static CrestronString Mid(CrestronString source, int start, int length)
        {
            var text = source.ToString();
            var from = Math.Clamp(start - 1, 0, text.Length);
            return text.Substring(from, Math.Clamp(length, 0, text.Length - from));
        }

        // The first run of digits, or 0 where there are none.
        public static int Atoi(CrestronString text)
        {
            var digits = Regex.Match(text.ToString(), "[0-9]+");
            return digits.Success ? int.Parse(digits.Value) : 0;
        }

        public static CrestronString Gather(CrestronString delimiter, CrestronString source) => source.Gather(delimiter.ToString());

        public static void SetArray(CrestronString[] array, CrestronString value)
        {
            foreach (var item in array) item.UpdateValue(value);
        }

        // The modules pass option 0: the runtime does not reconnect by itself, the module tries again.
        public static int SocketConnectClient(SplusTcpClient client, CrestronString address, ushort port, ushort option) =>
            client.Connect(address.ToString(), port);

        public static int SocketDisconnectClient(SplusTcpClient client) => client.Disconnect();

        public static int SocketSend(SplusTcpClient client, CrestronString data) => client.Send(data.ToString());
    }
}
