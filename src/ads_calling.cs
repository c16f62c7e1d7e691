using UnityEngine;

/// <summary>
/// ads_removed stays false: no purchase has been made.
/// </summary>
public class ads_calling : MonoBehaviour
{
	public static bool ads_removed=false;
}
