// Stand-in for Crestron.SimplSharp, part of the control processor's runtime (not rebuilt here):
// the synchronisation types that the compiled SIMPL+ modules name, over the .NET primitives.
namespace Crestron.SimplSharp
{
    public class CCriticalSection { }

    public class CEvent
    {
        readonly EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.AutoReset);

        public void Close() => handle.Close();
        public bool Reset() => handle.Reset();
        public bool Set() => handle.Set();
        public bool Wait(int timeOutInMs) => handle.WaitOne(timeOutInMs);
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public void Close() => mutex.Close();
        public void ReleaseMutex() => mutex.ReleaseMutex();
        public bool WaitForMutex() => mutex.WaitOne();
    }
}
