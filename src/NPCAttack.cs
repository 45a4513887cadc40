using UnityEngine;

public class NPCAttack : MonoBehaviour
{
	public float damage = 10;
	// What a hostage taker looks at.
	public GameObject Hostages;
	// The two ends of the sniper's laser while it sweeps.
	public GameObject LaserOrigin;
	public Transform ShotPoint;

	// One shot at the player, who loses this enemy's damage in hit points.
	public void FireNew()
	{
		Debug.Log(gameObject.name + " fires");
		FindObjectOfType<FPSPlayer>().hitPoints -= damage;
	}
}
