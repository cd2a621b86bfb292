// Stand-in for the sample assets' four-axis aeroplane input: only enabled is kept.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane {

	public class AeroplaneUserControl4Axis : MonoBehaviour { }
}
