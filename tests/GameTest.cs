using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine and from the game's static state as a new launch has it,
// and fails if a script threw on the way.
public abstract class GameTest : IDisposable
{
	// Each static field of the game with its value at launch and, for a collection, its items.
	static List<object[]> launchState;

	protected GameTest()
	{
		Engine.Reset();
		if (launchState == null)
			launchState = SaveStatics();
		else
			RestoreStatics();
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

	// The app closed and launched again: a clean engine and launch statics, the saved PlayerPrefs kept.
	protected static void Relaunch()
	{
		foreach (string line in Engine.log)
			Assert.False(line.StartsWith("Exception: "), line);
		Engine.Relaunch();
		RestoreStatics();
	}

	static List<object[]> SaveStatics()
	{
		List<object[]> saved = new List<object[]>();
		foreach (Type t in typeof(GameManager).Assembly.GetTypes()) {
			if (t.IsGenericTypeDefinition)
				continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.IsLiteral)
					continue;
				object value = f.GetValue(null);
				ArrayList items = null;
				if (value is IDictionary) {
					items = new ArrayList();
					foreach (DictionaryEntry e in (IDictionary)value)
						items.Add(e);
				} else if (value is Array || value is IList)
					items = new ArrayList((ICollection)value);
				saved.Add(new object[] { f, value, items });
			}
		}
		return saved;
	}

	// A collection is refilled in place, as a static readonly one cannot be replaced.
	static void RestoreStatics()
	{
		foreach (object[] entry in launchState) {
			FieldInfo f = (FieldInfo)entry[0];
			object value = entry[1];
			ArrayList items = (ArrayList)entry[2];
			if (!f.IsInitOnly)
				f.SetValue(null, value);
			if (items == null)
				continue;
			if (value is Array)
				items.CopyTo((Array)value);
			else if (value is IDictionary) {
				((IDictionary)value).Clear();
				foreach (DictionaryEntry e in items)
					((IDictionary)value)[e.Key] = e.Value;
			} else {
				((IList)value).Clear();
				foreach (object item in items)
					((IList)value).Add(item);
			}
		}
	}
}
