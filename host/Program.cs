using System;
using System.IO;
using Host;

// The start: `dotnet run --project host -- [--data DIR] [--seed N]`, then one command a line.
string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
int seed = Environment.TickCount;
for (int i = 0; i + 1 < args.Length; i += 2)
{
	if (args[i] == "--data") data = args[i + 1];
	else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
}
GameHost host = new GameHost();
host.Start(data, seed);
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	host.Execute(line);
}
