using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission screen. Mode 0 is playing; the kill count shows in the Text of this object.
/// </summary>
public class InGameGUI : MonoBehaviour
{
	public static bool agent_arrive_or_not=false;
	public int Mode=0;

	public void update_soldier_killed()
	{
		GetComponent<Text>().text = GameManager.soldier_killed.ToString();
	}
}
