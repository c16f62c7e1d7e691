using UnityEngine;

/// <summary>
/// The wandering routes, one for each spawn id.
/// </summary>
public class array_class_of_trans : MonoBehaviour
{
	public class_of_trans[] class_of_trans_array;
}
