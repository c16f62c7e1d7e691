/*
 * Has no members; the mission scene adds one to the soldier.
 */
using UnityEngine;

public class enemy_movement2 : MonoBehaviour
{
}
