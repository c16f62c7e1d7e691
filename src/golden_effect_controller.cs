/*
 * One static flag, false at start; instances hold no state.
 */
using UnityEngine;

public class golden_effect_controller : MonoBehaviour
{
	public static bool is_golden_bullet=false;
}
