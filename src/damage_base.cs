using UnityEngine;

/// <summary>
/// Holds the Damage value of Damage, since a class can't declare a member of its own name.
/// </summary>
public class damage_base : MonoBehaviour
{
	public int Damage;
}
