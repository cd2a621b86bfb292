// Stand-in for the car camera asset: it keeps the target it is aimed at and its distance.
using UnityEngine;

public class CamManager : MonoBehaviour {

	public GameObject target;
	public float dist;
}
