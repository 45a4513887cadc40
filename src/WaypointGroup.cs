using UnityEngine;
using System.Collections.Generic;

// One route: its points in order.
public class WaypointGroup : MonoBehaviour
{
	public List<Transform> wayPoints = new List<Transform>();
}
