using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player: builds the scene for the screen size in the arguments (960 640 when none are given),
/// then runs one command a line from standard input, printing the game's events as they happen and a
/// snapshot of what shows and sounds after loading and after each command.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int width = args.Length > 1 ? int.Parse(args[0]) : 960;
		int height = args.Length > 1 ? int.Parse(args[1]) : 640;
		Scene scene = new Scene(width, height);
		snapshot("loaded at " + width + "x" + height);
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (scene.command(line)) snapshot(line.Trim());
			else Console.WriteLine("skipped, not a command: " + line);
		}
	}

	static void snapshot(string after)
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "--- after {0}, at {1:0.00} s:", after, Time.time));
		foreach (string shown in Engine.snapshot()) Console.WriteLine("  " + shown);
	}
}
