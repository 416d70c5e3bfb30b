/*
 * Restores gravity on entry: 3 for the object named Character when a Player enters, and 1 for Box
 * and for an entering Guard.
 */
using UnityEngine;
[System.Serializable]
public class GravityUp : MonoBehaviour {

    
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player") GameObject.Find("Character").GetComponent<Rigidbody2D>().gravityScale = 3;
        if (col.gameObject.name == "Box") GameObject.Find("Box").GetComponent<Rigidbody2D>().gravityScale = 1;
        if (col.gameObject.tag == "Guard") col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
    }
}
