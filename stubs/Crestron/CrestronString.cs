// Stand-in for the SIMPL+ runtime of a Crestron control processor (not rebuilt here): the SIMPL+ string.
// It has a declared length, compares by content, and, as an input buffer, lets Gather wait for data.
namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public class CrestronString
    {
        readonly int maxLength;
        readonly bool isInputBuffer;
        string value = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) : this(maxLength, false) { }

        internal CrestronString(int maxLength, bool isInputBuffer)
        {
            this.maxLength = maxLength;
            this.isInputBuffer = isInputBuffer;
        }

        public static implicit operator CrestronString(string text) => new CrestronString(int.MaxValue, false) { value = text };

        // A string that is assigned past its declared length is cut at that length.
        public void UpdateValue(CrestronString text)
        {
            lock (this) value = Cut(text.ToString());
        }

        string Cut(string text) => text.Length > maxLength ? text[..maxLength] : text;

        public override string ToString()
        {
            lock (this) return value;
        }

        public static bool operator ==(CrestronString a, CrestronString b) => a?.ToString() == b?.ToString();
        public static bool operator !=(CrestronString a, CrestronString b) => !(a == b);
        public static CrestronString operator +(CrestronString a, CrestronString b) => a.ToString() + b.ToString();
        public override bool Equals(object other) => other is CrestronString text && this == text;
        public override int GetHashCode() => ToString().GetHashCode();

        internal void Append(string data)
        {
            lock (this)
            {
                value = Cut(value + data);
                Monitor.PulseAll(this);
            }
        }

        // Takes everything up to and including the delimiter out of the string; an input buffer waits
        // for the delimiter to arrive, any other string gives "" without it.
        internal CrestronString Gather(string delimiter)
        {
            lock (this)
            {
                int at;
                while ((at = value.IndexOf(delimiter, StringComparison.Ordinal)) < 0)
                {
                    if (!isInputBuffer) return "";
                    Monitor.Wait(this);
                }
                var taken = value[..(at + delimiter.Length)];
                value = value[taken.Length..];
                return taken;
            }
        }
    }
}
