/*
 * Two static counters, shared by all code; instances hold no state.
 */
using UnityEngine;

public class enemy_alarm_manager : MonoBehaviour
{
	public static int enemy_alarmed;
	public static int bullets_count_enemy;
}
