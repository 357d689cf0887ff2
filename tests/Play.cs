using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a fresh launch of the game through the host, reading what it prints.
public abstract class Play
{
	readonly StringWriter output = new StringWriter();
	protected Host host;

	protected Play()
	{
		Console.SetOut(output);
		gameConfigs.resetAll();
		gameConfigs.adshowenAt = -60f;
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

	// Runs the commands and returns what the game printed meanwhile.
	protected string Run(params string[] commands)
	{
		int from = output.ToString().Length;
		foreach (string c in commands)
			host.Command(c);
		return output.ToString().Substring(from);
	}

	protected static Rect RectOf(string name)
	{
		return GameObject.Find(name).guiTexture.GetScreenRect();
	}
}
