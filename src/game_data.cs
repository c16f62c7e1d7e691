using UnityEngine;

/// <summary>
/// Game values shared between the menu and the mission. The chosen weapon is saved in
/// "ist_weapon_no"; weapon 1 when none is saved.
/// </summary>
public class game_data : MonoBehaviour
{
	public static game_data Instance;
	public static bool is_game_end=false;

	public int ist_clip_size;
	public int ist_damage;
	public int zoom;

	void Awake()
	{
		Instance = this;
	}

	public int get_ist_weapon_no()
	{
		return PlayerPrefs.GetInt("ist_weapon_no", 1);
	}

	public void set_ist_weapon_no(int weapon_no)
	{
		PlayerPrefs.SetInt("ist_weapon_no", weapon_no);
	}
}
