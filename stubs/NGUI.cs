// Stand-in for NGUI, a UI library that can't be had here: a button's onClick list of callbacks,
// which OnClick runs, as NGUI does when the button is tapped.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate {

	public delegate void Callback ();

	Callback callback;

	public EventDelegate (Callback call) {
		callback = call;
	}

	public void Execute () {
		callback ();
	}
}

public class UIEventTrigger : MonoBehaviour {

	public List<EventDelegate> onClick = new List<EventDelegate> ();

	public void OnClick () {
		foreach (EventDelegate del in onClick)
			del.Execute ();
	}
}
