// Stand-in for the SIMPL+ runtime of a Crestron control processor (not rebuilt here): the base of every
// compiled SIMPL+ module. It keeps the module's signal lists, runs its handlers one at a time on the
// module's own thread, each to its end, runs its waits, and hands its outputs, traces and errors to the host.
using System.Collections.Concurrent;

namespace Crestron.Logos.SplusObjects
{
    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public abstract class SplusObject
    {
        protected readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new();
        protected readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new();
        protected readonly Dictionary<uint, BufferInput> m_StringInputList = new();
        protected readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new();
        protected readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new();
        protected readonly Dictionary<uint, StringOutput> m_StringOutputList = new();
        protected readonly Dictionary<uint, StringParameter> m_ParameterList = new();
        protected SplusStructureBase NVRAM;

        // Host side: each output change (the signal and its new value), each Trace and each reported error.
        public event Action<object, string> OutputChanged;
        public event Action<string> Traced, ErrorReported;

        readonly BlockingCollection<Action> handlers = new();
        readonly Dictionary<string, Wait> waits = new();
        int unfinished;
        SplusExecutionContext context;

        protected SplusObject(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
        {
            new Thread(RunHandlers) { IsBackground = true, Name = InstanceName }.Start();
        }

        public abstract object FunctionMain(object __obj__);
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        // An input change, an ended wait or arrived data is handled after the handlers before it.
        internal void Post(Action handler)
        {
            lock (handlers) unfinished++;
            handlers.Add(handler);
        }

        void RunHandlers()
        {
            foreach (var handler in handlers.GetConsumingEnumerable())
            {
                try { handler(); }
                catch (Exception e) { ObjectCatchHandler(e); }
                lock (handlers) { unfinished--; Monitor.PulseAll(handlers); }
            }
        }

        // Host side: waits (at most the time given) until every handler started so far has run to its end.
        public bool WaitUntilIdle(int milliseconds)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            lock (handlers)
                while (unfinished > 0)
                    if (!Monitor.Wait(handlers, Math.Max(0, (int)(end - DateTime.UtcNow).TotalMilliseconds))) return false;
            return true;
        }

        internal void OutputChange(object signal, string value) => OutputChanged?.Invoke(signal, value);

        protected SplusExecutionContext SplusThreadStartCode(object eventInfo) => context = new SplusExecutionContext();
        protected SplusExecutionContext SplusFunctionMainStartCode() => context = new SplusExecutionContext();

        // An exception in a handler is reported with the module's source line, and the module goes on.
        protected void ObjectCatchHandler(Exception e) =>
            ErrorReported?.Invoke($"{GetType().Name} line {context?.SourceCodeLine}: {e.Message}");
        protected void ObjectFinallyHandler() => context = null;
        protected void ObjectFinallyHandler(object eventInfo) => context = null;

        // The host runs FunctionMain only once the module is initialised and its parameters are set,
        // so by then there is nothing left to wait for.
        protected void WaitForInitializationComplete() { }

        protected void Trace(string format, params object[] args) => Traced?.Invoke(string.Format(format, args));

        protected void MakeString(CrestronString destination, string format, params object[] args) =>
            destination.UpdateValue(string.Format(format, args));

        // A wait runs its callback after the time given in hundredths of a second; one that is already
        // pending under that name is not started again.
        protected void CreateWait(string name, int hundredths, WaitFunction callback)
        {
            lock (waits)
                if (!waits.ContainsKey(name)) waits[name] = new Wait(this, name, hundredths, callback);
        }

        protected void CancelWait(string name)
        {
            lock (waits)
                if (waits.Remove(name, out var wait)) wait.Cancel();
        }

        internal void RemoveWait(string name, Wait wait)
        {
            lock (waits)
                if (waits.GetValueOrDefault(name) == wait) waits.Remove(name);
        }
    }

    public delegate void WaitFunction(object stateInfo);

    public class Wait
    {
        readonly SplusObject owner;
        readonly string name;
        readonly Timer timer;
        bool cancelled;

        internal Wait(SplusObject owner, string name, int hundredths, WaitFunction callback)
        {
            this.owner = owner;
            this.name = name;
            timer = new Timer(_ => owner.Post(() => { if (!cancelled) callback(this); }), null, hundredths * 10, Timeout.Infinite);
        }

        internal void Cancel()
        {
            cancelled = true;
            timer.Dispose();
        }

        public void RemoveFromList() => owner.RemoveWait(name, this);
    }

    // The module's nonvolatile variables.
    public class SplusStructureBase
    {
        internal System.Reflection.FieldInfo[] Members { get; private set; } = [];

        public SplusStructureBase(SplusObject owner) { }

        // Lists the structure's members (the modules here declare none).
        public void PopulateCustomAttributeList(bool option) => Members = GetType().GetFields();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int number, bool option1, bool option2) { }
    }
}
