using UnityEngine;

/// <summary>
/// Sends design events to the analytics service.
/// </summary>
public class GAManager : SingeltonBase<GAManager> {

	public void LogDesignEvent (string eventName) {
		Analytics.LogDesignEvent (eventName);
	}
}
