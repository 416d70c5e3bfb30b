/*
 * When this object collides with trigger or trigger2, @object is destroyed 0.2 seconds later.
 * Other collisions do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class EndSight : MonoBehaviour {
    public GameObject @object;
    public GameObject trigger;
    public GameObject trigger2;

    public IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject == trigger || col.gameObject == trigger2)
        {
            yield return new WaitForSeconds(0.2f);
            Destroy(@object);
        }




    }
}
