using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine and fails if a script threw on the way.
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
	}

	public void Dispose()
	{
		foreach (string line in Engine.log)
			Assert.False(line.StartsWith("Exception: "), line);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step(0.1f);
	}
}
