/*
 * Has no members; the mission scene adds one to the env object.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour
{
}
