// Stand-in for the on-screen touch pad plugin (a device): the host says whether a finger is on it.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public bool fingerDown;

	public bool IsFingerDown() => fingerDown;
}
