/*
 * On start, requests four interstitials from the MopubMediation singleton and initializes
 * GameAnalytics. Six seconds later it loads the MainMenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;
using VoxelBusters.NativePlugins.Internal; 
using VoxelBusters.NativePlugins.NativeFeatures.Notification;
public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () 
      {
		MopubMediation.Instance.requestgameplayInterstitial();
		MopubMediation.Instance.requestlevelselInterstitial();
        MopubMediation.Instance.requestloadingInterstitial();
		MopubMediation.Instance.requestMainMenuInterstitial();
		GameAnalyticsSDK.GameAnalytics.Initialize ();
          StartCoroutine(waitForLevelLoad());
      }
    IEnumerator waitForLevelLoad()
    {
     

        // WaitForSeconds counts scaled time, so a lowered Time.timeScale lengthens this delay.
        yield return new WaitForSeconds(6);
	    SceneManager.LoadScene("MainMenu");
    }
  
}
