// Stand-in for the Simple Waypoint System's minimalMove: it keeps whether the movement is paused.
using UnityEngine;

namespace SWS {

	public class minimalMove : MonoBehaviour {

		public bool paused;

		public void Pause () {
			paused = true;
		}

		public void Resume () {
			paused = false;
		}
	}
}
