/*
 * Static game values; level_no starts at 1, and InGameGUI shows soldier_killed.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static int weapon_upgrade_no;
	public static int level_no=1;
	public static int soldier_killed;
}
