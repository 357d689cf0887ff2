using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a fresh launch of the game through the host, reading what it prints.
public abstract class Play
{
	readonly StringWriter output = new StringWriter();
	int read;
	protected Host host;

	protected Play()
	{
		Console.SetOut(output);
		Screen.width = 1280;
		gameConfigs.resetAll();
		gameConfigs.adShownAt = -60f;
		gameConfigs.adMobsCount = 0;
		gameConfigs.promoteClickOnce = false;
		gameConfigs.backClicked = false;
		MenuPage.showedtimes = 0;
		WebViewTest.ismoreGamesShowing = false;
		FPSInputController.Gamepause = false;
		GoogleIAB.owned.Clear();
		PlayGameServices.signedIn = false;
		FacebookAndroid.session = false;
		FacebookAndroid.permissions.Clear();
		host = new Host();
	}

	// Runs the commands and returns what was printed since the last call.
	protected string Run(params string[] commands)
	{
		foreach (string c in commands)
			host.Command(c);
		string all = output.ToString();
		string printed = all.Substring(read);
		read = all.Length;
		return printed;
	}

	// One frame with a finger on the middle of each named object, in the phase given with it.
	protected void Fingers(params (string name, TouchPhase phase)[] fingers)
	{
		host.Frame(Array.ConvertAll(fingers, f => Host.Finger(GameObject.Find(f.name), f.phase)), null, null);
	}

	// A finger that comes down on the named object and stays there for the frames given.
	protected void Hold(string name, int frames)
	{
		for (int i = 0; i < frames; i++)
			Fingers((name, i == 0 ? TouchPhase.Began : TouchPhase.Stationary));
	}

	protected static int Count(string printed, string part)
	{
		return printed.Split(part).Length - 1;
	}

	protected static void AssertRect(string name, float x, float y, float width, float height)
	{
		Rect r = GameObject.Find(name).guiTexture.GetScreenRect();
		Assert.Equal(new[] { x, y, width, height }, new[] { r.x, r.y, r.width, r.height }, (a, b) => Math.Abs(a - b) < 0.01f);
	}
}
