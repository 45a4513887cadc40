using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 100;
	// Set by the player's hit; the enemy reads and clears it.
	public bool isEnemyHit;
}
