// Stand-in for Flurry analytics, on "FlurryPersistantObject": it sends nothing; it keeps and prints the
// events it was given.
using System.Collections.Generic;
using UnityEngine;

public class FlurryEvents : MonoBehaviour {
	public readonly List<string> events = new List<string>();
	void TrackEvent(string eventName) {
		events.Add(eventName);
		print("Flurry: " + eventName);
	}
}
