using UnityEngine;

namespace GVNativePopup
{
    /// <summary>
    /// There is no platform check, so every call goes to the Android bridge.
    /// </summary>
    public class GVNativeAlert
    {
        // Create native alert box in android using java plugin
        public static void showAlertBox(string msg)
        {
            GVNativeAlertAndroid.showAlertBox(msg);
        }
    }
}
