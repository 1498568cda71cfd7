/*
 * Runs a timed loading sequence once the vehicle overlaps four parking triggers at once. It
 * switches to trailerCam and brakes the front wheels every frame. It shows the four groups one per
 * second, then restores the main camera, brakes and camera switching before removing itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class loadTrailer : MonoBehaviour
{
    /// <summary>
    /// Enters add one and exits subtract one, so this tracks the triggers overlapped right now.
    /// </summary>
    public int parkingTriggerCount;

    public ingameGUI ingame;

    public touchInput touchHandler;

    public Camera trailerCam;

    public bool isTrailerLoaded;

    public GameObject group1;

    public GameObject group2;

    public GameObject group3;

    public GameObject group4;

    private bool loadNow;

    public virtual void Update()
    {
        if (loadNow)
        {
            // Reapplied every frame while loading, so the brakes hold until startLoading releases
            // them.
            touchHandler.FrontRightWheel.brakeTorque = 1000;
            touchHandler.FrontLeftWheel.brakeTorque = 1000;
        }
    }

    public virtual void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "ParkingTrigger")
        {
            parkingTriggerCount++;
            // Fires only on the step from three to four; overlapping a fifth trigger does not
            // restart it.
            if (parkingTriggerCount == 4) StartCoroutine_Auto(startLoading());
        }
    }

    public virtual void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "ParkingTrigger") parkingTriggerCount--;
    }

    public virtual IEnumerator startLoading()
    {
        ingame.switchEnabled = false;
        ingame.headCamera.gameObject.SetActive(false);
        ingame.mainCamera.gameObject.SetActive(false);
        loadNow = true;
        trailerCam.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        group1.SetActive(true);
        yield return new WaitForSeconds(1);
        group2.SetActive(true);
        yield return new WaitForSeconds(1);
        group3.SetActive(true);
        yield return new WaitForSeconds(1);
        group4.SetActive(true);
        yield return new WaitForSeconds(1);
        trailerCam.gameObject.SetActive(false);
        ingame.mainCamera.gameObject.SetActive(true);
        touchHandler.FrontRightWheel.brakeTorque = 0;
        touchHandler.FrontLeftWheel.brakeTorque = 0;
        loadNow = false;
        ingame.switchEnabled = true;
        isTrailerLoaded = true;
        // Removing this component stops further trigger messages here, so the sequence cannot
        // start again.
        UnityEngine.Object.Destroy(gameObject.GetComponent(typeof(loadTrailer)));
    }
}
