/*
 * Shows a rounded countdown and destroys the parent object destroySeconds after Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class destroyGuiText : MonoBehaviour
{
    public int destroySeconds;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(destroySeconds);
        UnityEngine.Object.Destroy(transform.parent.gameObject);
    }

    /// <summary>
    /// For example, destroySeconds 10 at 3.4 seconds since level load shows " (7)".
    /// </summary>
    public virtual void Update()
    {
        ((GUIText)gameObject.GetComponent(typeof(GUIText))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(" (", Mathf.Round(destroySeconds - Time.timeSinceLevelLoad)), ")");
    }
}
