using UnityEngine;

/// <summary>
/// Points that soldiers run to: one list for each spawn id, and the points of dest_pos.
/// </summary>
public class dest_positions : MonoBehaviour
{
	public class_of_trans[] array_class_of_trans;
	public Transform[] dest_pos;
}
