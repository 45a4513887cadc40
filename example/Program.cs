using System.Linq;
using UnityEngine;

// The start: a level built in code as its scene would be, played on the stand-in's simulated clock.
Level level = new Level();
AIController[] enemies = { level.Sniper, level.Guard, level.Static, level.HostageTaker, level.Mover };
foreach (AIController enemy in enemies) {
	enemy.gameObject.SetActive(true);
}

// One line a simulated second: the player's hit points, and each enemy's position and alert state.
void Play(int seconds)
{
	for (int second = 0; second < seconds; second++) {
		Simulation.Run(1);
		Debug.Log(string.Format("{0,3:F0}s player {1} | ", Simulation.time, level.Player.hitPoints) + string.Join(" | ",
			enemies.Select(e => e.gameObject.name + " " + e.transform.position + (e.isAttacked ? " alert" : " calm")
				+ (e.AnimatorComponent.GetBool("isCrouch") ? " crouched" : "") + (e.AnimatorComponent.GetBool("Hide") ? " in cover" : ""))));
	}
}

Play(12);
Debug.Log("The player fires once");
level.Weapon.shooting = true;
Simulation.Run(1 / 60f);
level.Weapon.shooting = false;
Play(40);
