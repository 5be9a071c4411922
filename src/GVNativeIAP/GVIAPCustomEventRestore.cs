/*
 * Carries a purchase-restore result: IAPRestoreIDs holds a status defaulting to -1, a count and
 * product ids, and GVIAPCustomEventRestore is a concrete UnityEvent over it for inspector
 * listeners.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
namespace GVNativeIAP
{
    [Serializable]
    public class GVIAPCustomEventRestore : UnityEvent<IAPRestoreIDs>
    {

    }

    [System.Serializable]
    public class IAPRestoreIDs
    {
        public int status = -1;
        public int count;
        public string[] productIds;

        public override string ToString()
        {
            string returnValue = string.Empty;
            returnValue += "status: " + status;
            returnValue += " count: " + count;
            returnValue += " productIds: ";
            // A null array leaves the id list empty.
            if(productIds != null)
            {
                for(int i = 0 ; i < productIds.Length; i++)
                {
                    returnValue += " [" + i + "] " + productIds[i] + " : ";
                }
            }
            return returnValue;
        }
    }
}
