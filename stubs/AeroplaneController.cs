// Stand-in for the sample assets' aeroplane controller: flight physics are not rebuilt, it keeps
// whether the aeroplane is immobilized.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane {

	public class AeroplaneController : MonoBehaviour {

		public bool immobilized;

		public void Immobilize () {
			immobilized = true;
		}

		public void Reset () {
			immobilized = false;
		}
	}
}
