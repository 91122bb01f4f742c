// Stand-in for the GameThrive push plug-in: no push server is here, so Init keeps the handler and
// logs the registration.
using System.Collections.Generic;
using UnityEngine;

public class GameThrive {
	public delegate void NotificationHandler(string message, Dictionary<string, object> additionalData, bool isActive);

	public static NotificationHandler handler;

	public static void Init(string appId, string googleProjectNumber, NotificationHandler notificationHandler, bool autoRegister) {
		handler = notificationHandler;
		Debug.Log("GameThrive registers " + appId);
	}
}
