// Stand-in for the SIMPL+ runtime of a Crestron control processor (not rebuilt here): the signals that join
// a module to the SIMPL Windows program. The host drives the inputs (Set) and sets the parameters
// (UpdateValue); each input change is handled in turn with the module's other handlers, and each output
// change goes to the host.
namespace Crestron.Logos.SplusObjects
{
    public class SignalEventArgs : EventArgs { }

    public class SocketEventInfo : EventArgs { }

    // A module's handler, as it puts it on an input's or a socket's event list. The flag that the
    // compiled modules pass (false) has no meaning in this stand-in.
    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool option) => this.handler = handler;

        internal static void Run(IEnumerable<InputChangeHandlerWrapper> list, object args)
        {
            foreach (var wrapper in list.ToList()) wrapper.handler(args);
        }
    }

    public class SocketHandlerWrapper : InputChangeHandlerWrapper
    {
        public SocketHandlerWrapper(Func<object, object> handler, bool option) : base(handler, option) { }
    }

    public class DigitalInput
    {
        readonly SplusObject owner;
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new(), OnDigitalChange = new();

        public DigitalInput(uint number, SplusObject owner) => this.owner = owner;

        public ushort Value { get; private set; }

        // Any value but 0 is high; a change raises OnDigitalChange, and a 0→1 change OnDigitalPush first.
        public void Set(ushort value) => owner.Post(() =>
        {
            var high = (ushort)(value == 0 ? 0 : 1);
            if (high == Value) return;
            Value = high;
            InputChangeHandlerWrapper.Run(high == 1 ? OnDigitalPush.Concat(OnDigitalChange) : OnDigitalChange, new SignalEventArgs());
        });
    }

    public class AnalogInput
    {
        readonly SplusObject owner;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new();

        public AnalogInput(uint number, SplusObject owner) => this.owner = owner;

        public ushort UshortValue { get; private set; }

        // Each value that the program drives raises OnAnalogChange, the same value again too.
        public void Set(ushort value) => owner.Post(() =>
        {
            UshortValue = value;
            InputChangeHandlerWrapper.Run(OnAnalogChange, new SignalEventArgs());
        });
    }

    // A serial input buffer: data is added at its end as it arrives, and the module gathers it.
    public class BufferInput : CrestronString
    {
        readonly SplusObject owner;
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new();

        public BufferInput(uint number, int maxLength, SplusObject owner) : base(maxLength, true) => this.owner = owner;

        public void Set(string data)
        {
            Append(data);
            owner.Post(() => InputChangeHandlerWrapper.Run(OnSerialChange, new SignalEventArgs()));
        }
    }

    public class StringParameter : CrestronString
    {
        public StringParameter(uint number, SplusObject owner) : base(int.MaxValue, false) { }
        public StringParameter(uint number, uint baseNumber, SplusObject owner) : this(number, owner) { }
    }

    // An array of signals, indexed from 1.
    public class InOutArray<T>
    {
        readonly T[] items;

        public InOutArray(int size, SplusObject owner) => items = new T[size + 1];

        public T this[long index] { get => items[index]; set => items[index] = value; }
    }

    public class AnalogOutput
    {
        readonly SplusObject owner;
        ushort value;

        public AnalogOutput(uint number, SplusObject owner) => this.owner = owner;

        // A new value goes to the program; the same value again is no change.
        public virtual ushort Value
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                owner.OutputChange(this, value.ToString());
            }
        }
    }

    public class DigitalOutput : AnalogOutput
    {
        public DigitalOutput(uint number, SplusObject owner) : base(number, owner) { }

        public override ushort Value { get => base.Value; set => base.Value = (ushort)(value == 0 ? 0 : 1); }
    }

    // A serial output: every string that the module gives it goes to the program.
    public class StringOutput
    {
        readonly SplusObject owner;

        public StringOutput(uint number, SplusObject owner) => this.owner = owner;

        public void UpdateValue(CrestronString value) => owner.OutputChange(this, value.ToString());
    }
}
