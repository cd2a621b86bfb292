using UnityEngine;

public class JShowDirection : MonoBehaviour {

	public JFinish finish;
	public GameObject car;

	void Update () {
		Vector3 directionR = finish.Target () - car.transform.position;
		// Flattens the offset so the rotation below only turns around the vertical axis.
		directionR.y = 0;
		// Keeps the previous rotation when horizontally within about 0.32 units, avoiding a zero
		// look direction.
		if (directionR.sqrMagnitude < 0.1) {
			return;
		}
		transform.rotation = Quaternion.LookRotation (directionR) * Quaternion.Inverse (car.transform.rotation);
	}
}
