using UnityEngine;

/// <summary>
/// The finish that the direction arrow points at. who is the Rigidbody heading for it.
/// </summary>
public class JFinish : MonoBehaviour {

	public Rigidbody who;

	public Vector3 Target () {
		return transform.position;
	}
}
