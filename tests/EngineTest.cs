using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	readonly StringWriter output = new StringWriter();

	protected EngineTest()
	{
		EngineLoop.Reset();
		gamelogic_engine.show_fulladscounter = 0;
		gamelogic_engine.full_ads_counter = 0;
		gamelogic_engine.is_show_prompt = false;
		gamelogic_engine.is_active_menu = false;
		gamelogic_engine._CkechSound = 0;
		Environment.SetEnvironmentVariable("ADS_INTERVAL", null);
		Console.SetOut(output);
	}

	// What the host stand-in was asked and what the engine printed, a line each.
	protected string[] Lines() => output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

	protected int Count(string call) => Lines().Count(line => line.Contains(call));

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.Frame();
	}
}
