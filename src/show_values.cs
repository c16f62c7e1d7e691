using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved "total_coins" in the Text of this object.
/// </summary>
public class show_values : MonoBehaviour
{
	public void show()
	{
		GetComponent<Text>().text = PlayerPrefs.GetInt("total_coins", 0).ToString();
	}
}
