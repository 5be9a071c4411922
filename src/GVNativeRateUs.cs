/*
 * Opens the store page for this app's identifier through a market URL.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class GVNativeRateUs
{
    [DllImport("__Internal")]
    private static extern void _openRateUs();

    public static void openNativeRateUs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
