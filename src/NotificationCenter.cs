using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The one shared notification centre. A post reaches every observer registered under its name, as
/// the message of that name with the sender.
/// </summary>
public class NotificationCenter {
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observadores = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter () {
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name) {
		if (!observadores.ContainsKey(name)) {
			observadores[name] = new List<Component>();
		}
		observadores[name].Add(observer);
	}

	public void PostNotification (Component sender, string name) {
		if (observadores.ContainsKey(name)) {
			foreach (Component observer in observadores[name]) {
				observer.gameObject.SendMessage(name, sender);
			}
		}
	}
}
