// Stand-in for the third-party bl_Register (not the package): Register() hands the player's data
// to a registration server that can't be had here, so this one only keeps the time of each call.
using System.Collections.Generic;
using UnityEngine;

public class bl_Register : MonoBehaviour
{
	public readonly List<float> calls = new List<float>();

	public void Register() => calls.Add(Time.time);
}
