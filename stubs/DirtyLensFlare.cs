// Stand-in for the DirtyLensFlare image effect: rendering is not rebuilt, only enabled is kept.
using UnityEngine;

public class DirtyLensFlare : MonoBehaviour { }
