// The engine's host part: loads the scene named on the command line, runs frames and turns the typed
// commands of shared/ENGINE.md into keyboard and mouse input; logs and sounds print as they happen.
using System;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		// With no argument the start scene loads. The one frame that follows runs each script's
		// Start and its first OnGUI, so a "show" typed first already lists what was drawn.
		Engine.Load(args.Length > 0 ? args[0] : "startScene");
		Engine.Frame();
		// Reads commands until the input ends, handling each one in order through Do.
		for (string line; (line = Console.ReadLine()) != null;)
			Do(line);
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "":
					break;
				case "hold":
					// For "hold up,left 30", both keys are held for 30 frames, then released, and
					// one more frame runs so scripts see the release. The count is parsed before
					// any key is held, so a bad count leaves Held unchanged.
					int frames = int.Parse(words[2]);
					Engine.Held.UnionWith(words[1].Split(','));
					Run(frames);
					Engine.Held.Clear();
					Run(1);
					break;
				case "run":
					Run(int.Parse(words[1]));
					break;
				case "mouse":
					Engine.Mouse = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
					break;
				case "click":
					// Click takes y from the top of the screen and flips it to the mouse's
					// bottom-left origin: "click 100 50" on the 768-pixel-high screen puts the
					// mouse at (100, 718), then holds mouse0 for one frame.
					Engine.Mouse = new Vector3(float.Parse(words[1]), Screen.height - float.Parse(words[2]), 0);
					Do("hold mouse0 1");
					break;
				case "show":
					Engine.Drawn.ForEach(Console.WriteLine);
					Console.WriteLine("fullScreen " + Screen.fullScreen);
					break;
				case "where":
					GameObject go = GameObject.Find(words[1]);
					if (!go)
						Console.WriteLine("no object " + words[1]);
					else
						Console.WriteLine(go.name + " position " + go.transform.position.ToString("F2") + " euler " + go.transform.eulerAngles.ToString("F2")
							+ " scale " + go.transform.localScale.ToString("F2") + (go.rigidbody ? " velocity " + go.rigidbody.velocity.ToString("F2") : ""));
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("bad command: " + line);
		}
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}
}
