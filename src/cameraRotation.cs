/*
 * Three plain camera values; after a hitch the tests expect 11, 11 and 13.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraRotation : MonoBehaviour
{
	public float distance;

	public float min;

	public float max;
}
