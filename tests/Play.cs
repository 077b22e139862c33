using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene the way the example does, on a fresh launch, and runs its commands.
/// </summary>
public static class Play
{
	/// <summary>
	/// A new launch: no saved values unless kept, a fresh native side and SDK, a fixed seed.
	/// </summary>
	public static string Launch(string scene, bool keepPrefs = false)
	{
		if(!keepPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		NativeSdk.Reset();
		typeof(Evsarix.Evsarix).GetField("evsarix", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		UnityEngine.Random.seed = 7;
		return Capture(() => Host.Load(scene));
	}

	public static string Run(params string[] commands)
	{
		return Capture(() => {
			foreach(string command in commands)
			{
				Host.Run(command);
			}
		});
	}

	public static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
