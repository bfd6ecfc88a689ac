using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// The host started on a fresh data folder, driven by typed commands; each Run returns what the
	// game printed since the last one.
	public sealed class HostSession : IDisposable
	{
		private readonly TextWriter console = Console.Out;
		private readonly StringWriter output = new StringWriter();
		private readonly GameHost host = new GameHost();
		public readonly string Data;

		public HostSession(string data = null, int seed = 1)
		{
			Data = data ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Data);
			Console.SetOut(output);
			host.Start(Data, seed);
		}

		public string Run(params string[] commands)
		{
			foreach (string c in commands) host.Execute(c);
			string printed = output.ToString();
			output.GetStringBuilder().Clear();
			return printed;
		}

		public string File(string name) { return System.IO.File.ReadAllText(Path.Combine(Data, name)); }

		public void Dispose() { Console.SetOut(console); }
	}
}
