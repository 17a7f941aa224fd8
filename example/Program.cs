using System;
using UnityEngine;

/// <summary>The start: registers the layouts (which also print "scene NAME" at each load), loads TopScene, then runs typed commands until quit or the end of input.</summary>
public static class Program
{
	public static void Main()
	{
		Layouts.RegisterAll();
		Application.LoadLevel("TopScene");
		Commands.Step();
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
	}
}
