using UnityEngine;

/// <summary>
/// Sample component with an empty Start. showPopup is public so a UI event can call it.
/// </summary>
public class GVNativePopup_Example : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }
    // This function will call native alert popup
    public void showPopup()
    {
        // Calling function with string message
        GVNativePopup.GVNativeAlert.showAlertBox("This is testing message from unity");
    }
}
