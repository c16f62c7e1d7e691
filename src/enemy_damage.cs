/*
 * Has no members; the mission scene adds one to its target.
 */
using UnityEngine;

public class enemy_damage : MonoBehaviour
{
}
