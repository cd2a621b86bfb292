// Stand-in for the car controller asset: driving physics are not rebuilt, it keeps canControl.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {

	public bool canControl;
}
