using UnityEngine;

/// <summary>
/// Points that enemies shoot at when they do not aim at the player.
/// </summary>
public class target_manager : MonoBehaviour
{
	public Transform[] pos_to_shoot;

	public Transform give_me_pos_to_shoot()
	{
		return pos_to_shoot[Random.Range(0, pos_to_shoot.Length)];
	}
}
