/*
 * The player's hit points, which NPCAttack.FireNew lowers by each shot's damage.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;
}
