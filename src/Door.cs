using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Door : MonoBehaviour {
    public Vector3 thePositionToMoveTo;
    public Vector3 og;
    public string theTag;
    public float speed;
    public float waitTime;

    public IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == theTag)
        {
            // Each MoveTowards call moves at most speed units, so the door shifts by up to speed,
            // then back toward og after waitTime.
            transform.position = Vector3.MoveTowards(transform.position, thePositionToMoveTo, speed);
            yield return new WaitForSeconds(waitTime);
            transform.position = Vector3.MoveTowards(transform.position, og, speed);
           
        }

    }
}
