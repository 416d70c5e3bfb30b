/*
 * On touching the object named player, holding F parents @object under newParent. It also places
 * this object at charPos and makes its Rigidbody2D weightless, then restores originParent, mass 4
 * and gravity scale 1 after each short wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Drag : MonoBehaviour {
    public Transform newParent;
    public Transform originParent;
    public GameObject @object;
    public string player;
    public Vector3 charPos;
    public float mass;
    public float gravityScale;
    public Rigidbody2D rb;

    public IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        while (col.gameObject.name == player)
        {
            yield return null;
            // F is sampled one frame after contact, so it must already be held. Otherwise the
            // break below ends the coroutine, and a new collision is needed to start it again.
            while (Input.GetKey("f") && col.gameObject.name == player)
            {
                @object.transform.parent = newParent;
                transform.localPosition = charPos;
                rb = GetComponent<Rigidbody2D>();
                rb.mass = 0;
                rb.gravityScale = 0;
                yield return new WaitForSeconds(0.01f);
                @object.transform.parent = originParent;
                rb = GetComponent<Rigidbody2D>();
                rb.mass = 4;
                rb.gravityScale = 1;
            }
            if (col.gameObject.name == player)
            {
                break;
            }
            yield return null;
        }
       


       
    }
}
