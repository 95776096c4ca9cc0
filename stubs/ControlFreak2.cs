// Stand-in for the ControlFreak2 touch input library: the device's mouse buttons, pressed and let go
// by the host; "down" and "up" hold for the next frame only.
using UnityEngine;

namespace ControlFreak2 {

	public static class CF2Input {
		static bool[] held = new bool[3];
		static int[] down = new int[3], up = new int[3];

		public static void Press (int button) {
			held[button] = true;
			down[button] = Time.frameCount + 1;
		}

		public static void Release (int button) {
			held[button] = false;
			up[button] = Time.frameCount + 1;
		}

		public static bool GetMouseButton (int button) {
			return held[button];
		}

		public static bool GetMouseButtonDown (int button) {
			return down[button] == Time.frameCount;
		}

		public static bool GetMouseButtonUp (int button) {
			return up[button] == Time.frameCount;
		}
	}
}
