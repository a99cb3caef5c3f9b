// The start: does Unity's part for the game and no more. It builds the main scene's start objects,
// points the client at the server address of settings.json, runs the frame loop at 30 frames a
// second until standard input closes, and hands each input line to the screens as the user's hand.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1f / 30f;

	public static int Main(string[] args)
	{
		JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));
		MainScene.Build((string)settings["serverName"], (string)settings["serverIp"], (ushort)settings["serverPort"],
			(eFILE_ACCESS)Enum.Parse(typeof(eFILE_ACCESS), (string)settings["fileAccess"]));

		var lines = new ConcurrentQueue<string>();
		bool closed = false;
		var reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
				lines.Enqueue(line);
			closed = true;
		});
		reader.IsBackground = true;
		reader.Start();

		var clock = Stopwatch.StartNew();
		long frame = 0;
		while (!FrameLoop.QuitRequested && !(closed && lines.IsEmpty))
		{
			string line;
			while (lines.TryDequeue(out line))
				Console.WriteLine(UserInput.Handle(line));

			FrameLoop.Step(FrameTime);
			frame++;
			int wait = (int)(frame * FrameTime * 1000 - clock.ElapsedMilliseconds);
			if (wait > 0)
				Thread.Sleep(wait);
		}
		return 0;
	}
}
