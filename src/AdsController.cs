using UnityEngine;

public class AdsController : MonoBehaviour {

	// The fights left before an ad.
	public static int showAdsTime;
}
