using UnityEngine;
[System.Serializable]
public class GravityDown : MonoBehaviour {
public void OnTriggerEnter2D(Collider2D col)
    {
        // Changes the object found by name or tag rather than col; FindWithTag returns a single
        // Guard.
        if (col.gameObject.tag == "Player") GameObject.Find("Character").GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        if (col.gameObject.name == "Box") GameObject.Find("Box").GetComponent<Rigidbody2D>().gravityScale = 0.1f;
        if (col.gameObject.tag == "Guard") GameObject.FindWithTag("Guard").GetComponent<Rigidbody2D>().gravityScale = 0.1f;
    }
}
