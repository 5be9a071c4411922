// Stand-in for the GVNativeIAP billing plug-in's purchase button. No store is reached: every
// purchase answers unpaid and a restore finds nothing bought.
using UnityEngine;
using UnityEngine.Events;

namespace GVNativeIAP
{
    public class GVIAPButton : MonoBehaviour
    {
        public string productId;
        public UnityEvent onPurchaseSuccess = new UnityEvent();
        public UnityEvent onPurchaseFailed = new UnityEvent();
        public GVIAPCustomEventRestore onRestore = new GVIAPCustomEventRestore();

        public void purchaseProduct()
        {
            Debug.Log("Billing: " + productId + " not paid");
            onPurchaseFailed.Invoke();
        }

        public void restorePurchases()
        {
            var restored = new IAPRestoreIDs { status = 1, count = 0, productIds = new string[0] };
            Debug.Log("Billing restore: " + restored);
            onRestore.Invoke(restored);
        }
    }
}
