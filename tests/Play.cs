using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Starts a scene afresh through the host's Main, with typed commands, and keeps the output.
	static class Play
	{
		static StringWriter output;

		public static string Run(string scene, params string[] commands)
		{
			Console.SetOut(output = new StringWriter());
			Console.SetIn(new StringReader(string.Join("\n", commands)));
			Engine.live.Clear();
			Engine.Held.Clear();
			Host.Main(new[] { scene });
			return output.ToString();
		}

		// Types more commands into the running scene; returns what they printed.
		public static string Do(params string[] commands)
		{
			int from = output.GetStringBuilder().Length;
			foreach (string command in commands)
				Host.Do(command);
			return output.ToString().Substring(from);
		}

		public static Transform At(string name) => GameObject.Find(name).transform;

		public static void Near(Vector3 expected, Vector3 actual, int precision = 3)
		{
			Assert.Equal(expected.x, actual.x, precision);
			Assert.Equal(expected.y, actual.y, precision);
			Assert.Equal(expected.z, actual.z, precision);
		}
	}
}
