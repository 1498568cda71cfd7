/*
 * Two cameras and a switch flag that starts true; loading turns the flag off until it is done.
 */
using System;
using UnityEngine;

[Serializable]
public class ingameGUI : MonoBehaviour
{
	public bool switchEnabled = true;

	public Camera headCamera;

	public Camera mainCamera;
}
