// The start: builds the scene and reads one command a line from standard input.
using System;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Console.WriteLine(Scene.Status());
		string line;
		while ((line = Console.ReadLine()) != null && Scene.Do(line)) { }
	}
}
