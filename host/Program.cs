// The start: builds the scenes, loads Splash and runs the game on typed commands, one a line.
using System;
using UnityEngine;

namespace GameHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Session.Start(true);
			Console.WriteLine("Ready: wait S | tap NAME | swipe X1 Y1 X2 Y2 [S] | press/move/release X Y | key KEY | send NAME MESSAGE | look | quit");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string output = Session.Run(line);
				if (output == "bye") break;
				if (output != "") Console.WriteLine(output);
				if (Engine.QuitRequested) break;
			}
			return 0;
		}
	}
}
