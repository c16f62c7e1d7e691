using UnityEngine;

/// <summary>
/// The player's health. Enemies aim some bullets at the pos_to_shoot_heli points around the player.
/// </summary>
public class player_damage_controller : MonoBehaviour
{
	public Transform[] pos_to_shoot_heli;
	public float health=100;

	public void make_damage(float damage)
	{
		health -= damage;
		// At no health left the game ends, and the enemies stop.
		if(health <= 0)
		{
			game_data.is_game_end = true;
		}
	}
}
