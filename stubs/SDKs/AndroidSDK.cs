// Stand-in for the native Android ad and analytics SDK (not available here). An ad plays and
// reports that it was watched, as the native side does, by sending OnAdCallBack("true") to
// SDKControl; a payment always answers unpaid; everything else is written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace SDKs
{
    public class AndroidSDK : IBaseSDK
    {
        // What reached the SDK, one line a call.
        public static readonly List<string> Log = new List<string>();

        private void Write(string msg)
        {
            Log.Add(msg);
            Debug.Log("[AndroidSDK] " + msg);
        }

        public void ShowAd(AdType type, string adId)
        {
            Write("ShowAd " + type + " " + adId);
            SDKControl.Instance.SendMessage("OnAdCallBack", "true");
        }

        public void HideAd(AdType type)
        {
            Write("HideAd " + type);
        }

        public void DoVibration(int time)
        {
            Write("DoVibration " + time);
        }

        public void DoShare(string msgs)
        {
            Write("DoShare " + msgs);
        }

        public void DoPay(string payId)
        {
            Write("DoPay " + payId);
            SDKControl.Instance.SendMessage("OnPayCallBack", "false");
        }

        public void DoStatistics(string id, string eventName)
        {
            Write("DoStatistics " + id + " " + eventName);
        }

        public void DoStartLevel(string level)
        {
            Write("DoStartLevel " + level);
        }

        public void DoFinishLevel(string level)
        {
            Write("DoFinishLevel " + level);
        }

        public void DoFailLevel(string level)
        {
            Write("DoFailLevel " + level);
        }
    }
}
