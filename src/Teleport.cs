/*
 * When an object tagged theTag collides with it, this object, not the other one, jumps to
 * thePositionToMoveTo.
 */
using UnityEngine;
[System.Serializable]
public class Teleport : MonoBehaviour {
    public Vector3 thePositionToMoveTo;
    public string theTag;

    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == theTag)
        transform.position = thePositionToMoveTo;
    }
}
