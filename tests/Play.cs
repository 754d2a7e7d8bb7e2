// Test helper: a fresh engine with the example's scenes, and the player's actions on it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static void Start(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene(scene);
	}

	/// <summary>The board, once every script has started.</summary>
	public static void StartGame()
	{
		Start(Scenes.Game);
		Frames(3);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	public static GameObject Find(string name) { return Engine.Lookup(name); }

	public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	public static HeroBehavior Hero(string name) { return Get<HeroBehavior>(name); }

	public static SticksManager Sticks(int player) { return Get<Player>("ViewPlayer" + player).mSticksManager; }

	public static void Click(string name)
	{
		Engine.Click(Find(name));
		Engine.Frame();
	}

	/// <summary>Throws the player's sticks and lands them on the given count (5: none up).</summary>
	public static void Roll(int player, int count)
	{
		Click("ViewPlayer" + player + "/buttonRoll");
		StickBehavior[] sticks = Sticks(player).Stick3D;
		for (int i = 0; i < 4; i++)
			sticks[i].mStickStatus = i < count % 5 ? StickBehavior.StickStatus.Up : StickBehavior.StickStatus.Down;
		Frames(130);
	}

	/// <summary>Clicks a node and waits for the selected hero to get there.</summary>
	public static void Move(string node)
	{
		Click(node);
		Frames(150);
	}

	/// <summary>What the scripts print while the action runs.</summary>
	public static string Log(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(old); }
		return log.ToString();
	}
}
