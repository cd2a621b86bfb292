using UnityEngine;

public class camerafollow : MonoBehaviour
{
	public Transform Target;	// The Target Transform for the camera.

	/// <summary>
	/// Runs in LateUpdate so the target has already moved this frame. The camera keeps its own
	/// height.
	/// </summary>
	void LateUpdate ()
	{
		transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
	}


	}
