using UnityEngine;
[System.Serializable]
public class GravityDown : MonoBehaviour {
public void OnTriggerEnter2D(Collider2D col)
    {
        // Changes the Player and Box found by name rather than col; a Guard is changed through col.
        if (col.gameObject.tag == "Player") GameObject.Find("Character").GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        if (col.gameObject.name == "Box") GameObject.Find("Box").GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        if (col.gameObject.tag == "Guard") col.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
    }
}
