/*
 * Declares a MonoBehaviour with no members, usable as a component.
 */
using UnityEngine;

public class ResizeCamera : MonoBehaviour {
	
}
