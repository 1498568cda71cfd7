/*
 * Couples a trailer when a collider tagged "Trailer" enters this trigger. It adds a CharacterJoint
 * to the trailer's rigidbody, hides "Support", plays the sound once, moves "midPoint" back and
 * widens the camera's distance limits. After one second it removes the AudioSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class attachTrailer : MonoBehaviour
{
    private CharacterJoint trailerJoint;

    public Transform trailerModel;

    public bool isAttached;

    public Camera mainCam;

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.tag == "Trailer" && !isAttached)
        {
            // Set before the one-second wait, so another trailer contact during the wait does not
            // add a second joint.
            isAttached = true;
            GameObject.Find("Support").SetActive(false);
            trailerJoint = (CharacterJoint)gameObject.AddComponent(typeof(CharacterJoint));
            trailerJoint.connectedBody = trailerModel.rigidbody;
            trailerJoint.connectedAnchor = GameObject.Find("TrailerHook").transform.position;
            audio.PlayOneShot(((AudioSource)GetComponent(typeof(AudioSource))).clip, 1f);
            Vector3 midPosition = GameObject.Find("midPoint").transform.localPosition;
            // Moves midPoint 3.5 units back along local z; for example, 2 becomes -1.5.
            midPosition.z -= 3.5f;
            GameObject.Find("midPoint").transform.localPosition = midPosition;
            ((cameraRotation)mainCam.gameObject.GetComponent(typeof(cameraRotation))).distance = 11;
            ((cameraRotation)mainCam.gameObject.GetComponent(typeof(cameraRotation))).min = 11;
            ((cameraRotation)mainCam.gameObject.GetComponent(typeof(cameraRotation))).max = 13;
            yield return new WaitForSeconds(1);
            UnityEngine.Object.Destroy(GetComponent(typeof(AudioSource)));
        }
    }
}
