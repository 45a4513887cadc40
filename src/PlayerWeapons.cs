using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	// The weapon in hand.
	public WeaponBehavior CurrentWeaponBehaviorComponent;
}
