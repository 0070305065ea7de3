// Stand-in for Unity Ads: a supported platform whose initialisation is a console line.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static void Initialize (string gameId) { Console.WriteLine ("Unity Ads initialised: " + gameId); }
	}
}
