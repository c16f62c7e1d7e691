/*
 * A component with no members and no behaviour at all.
 */
using UnityEngine;

public class position_distributor : MonoBehaviour
{
}
