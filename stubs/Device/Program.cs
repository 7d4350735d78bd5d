// The room-switcher stand-in on the network: dotnet run --project stubs/Device [address]
// listens on TCP port 23 at the loopback address given (127.0.0.1 by default) until it is stopped.
using System.Net;

var address = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
Device.Switcher.Listen(address);
Console.WriteLine($"Room switcher stand-in listening on {address}:23");
Thread.Sleep(Timeout.Infinite);
