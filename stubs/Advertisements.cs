// Stand-in for the Unity Ads network, an ad service that is not rebuilt here: Show prints
// "[ad] interstitial" and shows nothing.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static void Show () {
			Console.WriteLine ("[ad] interstitial");
		}
	}
}
