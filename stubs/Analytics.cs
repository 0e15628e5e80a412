// Stand-in for the analytics service behind GAManager: keeps and logs the design events.
using System.Collections.Generic;
using UnityEngine;

public static class Analytics {

	public static List<string> Events = new List<string> ();

	public static void LogDesignEvent (string eventName) {
		Events.Add (eventName);
		Debug.Log ("Analytics stand-in: design event " + eventName);
	}
}
