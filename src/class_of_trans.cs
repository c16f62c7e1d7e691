using UnityEngine;

/// <summary>
/// One list of points.
/// </summary>
[System.Serializable]
public class class_of_trans
{
	public Transform[] trasn;
}
