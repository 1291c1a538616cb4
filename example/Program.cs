using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: builds scene 0 and runs the typed commands from the file named as argument, or from
/// standard input. The end of the input quits as `quit` does.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		EngineHost.Echo = true;
		Scenes.Register();
		EngineHost.LoadScene(0);
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while (!Commands.Quitting && (line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Commands.Execute(line);
		}
		if (!Commands.Quitting) Commands.Execute("quit");
	}
}
