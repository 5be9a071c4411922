using UnityEngine;

public class OneSignalInitialize : MonoBehaviour
{
    /// <summary>
    /// Serialized, so the value set on the component in the scene overrides this initializer.
    /// </summary>
    public string appId = "ONESIGNAL APP ID";
    private static OneSignal.NotificationOpened dd;

    // Use this for initialization
    void Start()
    {
        // The opened handler is registered in the builder chain before EndInit.
        OneSignal.StartInit(appId, null)
        .HandleNotificationOpened(HandleNotificationOpened)
        .EndInit();

        // Notifications that arrive while the game is in focus still appear as system
        // notifications.
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
    }

    // Gets called when the player opens the notification.
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }
}
