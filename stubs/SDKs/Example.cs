// Stand-in for the ad SDK sample's Example script (not available here): loading the express
// full-screen video ad is written to the SDK's log.
using UnityEngine;
using SDKs;

public class Example : MonoBehaviour
{
    public void LoadExpressFullScreenVideoAd()
    {
        AndroidSDK.Log.Add("LoadExpressFullScreenVideoAd");
        Debug.Log("[Example] LoadExpressFullScreenVideoAd");
    }
}
