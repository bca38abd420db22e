// The start: builds the game's scene, then reads one command a line (see Game.Execute).
using System;

public static class Program
{
	public static void Main()
	{
		Game.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Game.Execute(line)) return;
		Game.Quit();
	}
}
