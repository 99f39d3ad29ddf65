// Stand-in for the studio's analytics client (Http.Manager): events are recorded in sentEvents,
// and nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public class Http
{
	public static readonly Http Manager = new Http();

	// The event names sent, in order; cleared when the engine resets.
	public List<string> sentEvents = new List<string>();

	static Http()
	{
		Engine.onReset += delegate { Manager.sentEvents.Clear(); };
	}

	public void SendAdEvent(string e)
	{
		sentEvents.Add(e);
	}
}
