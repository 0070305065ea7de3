// Stand-in for MasterAudio (DarkTonic): a sound played or stopped is a console line.
using System;

namespace DarkTonic.MasterAudio {
	public class MasterAudio {
		public static void PlaySound (string sType) { Console.WriteLine ("sound: " + sType); }
		public static void StopEverything () { Console.WriteLine ("sound: everything stopped"); }
	}

	public class AudioEventGroup {
	}
}
