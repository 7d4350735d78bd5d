// The example host: dotnet run --project example -- ANALOGUETOSTRING|SOLRENIX [NAME=value ...]
// Reads lines "NAME value" from standard input and drives that input, until standard input ends.
if (args.Length == 0 || args[0] is not ("ANALOGUETOSTRING" or "SOLRENIX"))
{
    Console.Error.WriteLine("usage: example ANALOGUETOSTRING|SOLRENIX [NAME=value ...]");
    return 2;
}
var host = new Host(args[0], args[1..], Console.WriteLine);
for (string line; (line = Console.ReadLine()) != null;)
    if (line.Trim() != "")
    {
        host.Drive(line);
        host.Module.WaitUntilIdle(1000);
    }
return 0;
