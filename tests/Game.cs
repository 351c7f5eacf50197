using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as a player does: the host program's scenes on the engine stand-in, its clicks, pedals and waits.
static class Game
{
	public static void Load(string scene)
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadScene(scene);
	}

	// from the menu, through car selection, into a run whose pedals are on show
	public static void StartRun()
	{
		Load("gameplay");
		Host.Step();
		Host.Click("Play");
		Host.Click("Play");
		Host.Wait(0.5f);
	}

	public static Carmove Car => GameObject.FindWithTag("Player").GetComponent<Carmove>();
	public static bool Paused => Camera.main.GetComponent<CamarFollowing>().mbPause;
	public static string Text(string name) => Host.Find(name).GetComponent<Text>().text;
	public static string OnShow => Host.Objects().Single(go => go.GetComponent<Canvas>() != null).name;
	public static int Count(string name) => Host.Objects().Count(go => go.name == name);

	// a traffic car from the pool, placed beside the player's car
	public static GameObject Traffic(float dx, float dz, int index = 0)
	{
		GameObject car = Host.Find("ObstacleManager(Clone)").GetComponent<ObstacleManager>().MygarrageLIst[index];
		car.SetActive(true);
		car.transform.position = Car.transform.position + new Vector3(dx, 0, dz);
		return car;
	}

	public static string Output(Action action)
	{
		var writer = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(writer);
		try { action(); }
		finally { Console.SetOut(console); }
		return writer.ToString();
	}
}
