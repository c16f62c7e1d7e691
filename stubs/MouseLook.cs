// Stand-in for the Standard Assets MouseLook script, which turns the view with the mouse. There is
// no mouse here; the tutorial only switches it on and off.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
}
