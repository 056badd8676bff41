// Stand-in for the AdMob interstitial store asset (an ad service, not rebuilt here): the component of the
// object "AdmobVNTISInterstitialObject", whose inst shows the interstitial; here it prints one line.
using UnityEngine;

public class AdmobVNTISInterstitial : MonoBehaviour {
	void inst () { Debug.Log ("Interstitial ad shown"); }
}
