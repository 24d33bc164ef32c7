/*
 * Scene singleton that routes ads, payments, vibration, sharing, statistics and level events to an
 * AndroidSDK created in Awake. Ad and payment requests store the caller's callback, which runs
 * when OnAdCallBack or OnPayCallBack is invoked with a string result. Each stored callback fires
 * at most once and is then cleared. Only one ad and one payment can be pending at a time, because
 * a new request overwrites the stored callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using SDKs;

public class SDKControl : MonoBehaviour {
    public static SDKControl Instance;
    private IBaseSDK baseSDK;
    // 追踪广告回调的状态。
    private Action<bool> adCallBack;
    // 追踪支付回调的状态。
    private Action<bool> payCallBack;
    public Example examplex;
    Coroutine _coroutine;
    private int time = 4;
    private string statisticsId = "1";

    public void Awake () {
        // Other scripts reach this through Instance, which is set only once this object has
        // awoken.
        Instance = this;
        baseSDK = new AndroidSDK ();
    }

    public void StartUpdateLoadExpressFullScreenVideoAd () {
    }

    public void LoadExpressFullScreenVideoAd () {
        StartCoroutine (LoadExpressFullScreenVideoAdCoro ());
    }

    IEnumerator LoadExpressFullScreenVideoAdCoro () {
        // Waits five seconds before asking examplex to load the full-screen video ad.
        yield return new WaitForSeconds (5f);
        examplex.LoadExpressFullScreenVideoAd ();
    }

    public void showexpressrewardad () {
        ShowAd (AdType.VIDEO);
    }

    public void ShowAd (AdType type = AdType.BANNER, string adId = "", Action<bool> callBack = null) {
        adCallBack = callBack;
        if (baseSDK != null) {
            baseSDK.ShowAd (type, adId);
        } else {
            // Without an SDK the ad is reported as failed at once, so the caller still gets its
            // callback.
            OnAdCallBack ("false");
        }
    }

    public void HideAd (AdType adType = AdType.BANNER) {
        if (baseSDK != null) {
            baseSDK.HideAd (adType);
        }
    }

    public void DoVibration (int time) {
        if (baseSDK != null) {
            baseSDK.DoVibration (time);
        }
    }

    public void DoShare (string msgs) {
        if (baseSDK != null) {
            baseSDK.DoShare (msgs);
        }
    }

    public void DoPay (string payId, Action<bool> callBack = null) {
        payCallBack = callBack;
        if (baseSDK != null) {
            baseSDK.DoPay (payId);
        } else {
            OnPayCallBack ("false");
        }
    }

    //发起广告回调
    public void OnAdCallBack (string isSuccess = "false") {
        Debug.Log ("OnAdCallBack..." + isSuccess);
        if (adCallBack != null) {
            // Any casing of "true" counts as success; any other string, including the default,
            // counts as failure.
            adCallBack (isSuccess.ToUpper () == "TRUE");
        }
        // Cleared so a repeated SDK callback does not grant the reward twice.
        adCallBack = null;
    }

    public void OnPayCallBack (string isSuccess = "false") {
        Debug.Log ("isSuccess..." + isSuccess);
        if (payCallBack != null) {
            Debug.Log ("回调不为空...");
            payCallBack (isSuccess.ToUpper () == "TRUE");
        } else {
            Debug.Log ("回调为空...");
        }
        payCallBack = null;
    }

    public void DoStatistics (int id, string eventName) {
        // The numeric id is forwarded as a string and kept in statisticsId.
        statisticsId = id.ToString ();
        if (baseSDK != null) {
            baseSDK.DoStatistics (statisticsId, eventName);
        }
    }

    public void DoStartLevel (string level) {
        if (baseSDK != null) {
            baseSDK.DoStartLevel (level);
        }
    }

    public void DoFinishLevel (string level) {
        if (baseSDK != null) {
            baseSDK.DoFinishLevel (level);
        }
    }

    public void DoFailLevel (string level) {
        if (baseSDK != null) {
            baseSDK.DoFailLevel (level);
        }
    }

}
