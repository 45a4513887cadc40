using UnityEngine;

// On the main camera.
public class CameraControl : MonoBehaviour
{
	public GameObject playerObj;
	// Holds PlayerWeapons.
	public GameObject weaponObj;
	// What the enemies face.
	public GameObject TargetPos;
}
