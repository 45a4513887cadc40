using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
	// True while the player fires.
	public bool shooting;
}
