using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Hands interstitial requests to the ad network.
/// </summary>
public class BannerShow : MonoBehaviour {

	public static BannerShow Instance;

	void Awake () {
		Instance = this;
	}

	public void showInterstital()
	{
		Advertisement.Show ();
	}
}
