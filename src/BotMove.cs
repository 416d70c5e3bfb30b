/*
 * Patrols the object for as long as move is 1 and the SpriteRenderer shows sprite. endPosition and
 * startPosition are used as Rigidbody2D velocities, with a two-second pause and a mirror flip
 * between them. Whenever the shown sprite differs from sprite, each inner wait halts the sequence
 * and mirrors the object every five seconds until sprite returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class BotMove : MonoBehaviour {
    public Rigidbody2D rb;
    public int move;
    public Vector3 startPosition;
    public Vector3 endPosition;
    public SpriteRenderer sr;
    public Sprite sprite;

    // Use this for initialization
    public IEnumerator Start () {
        sr = GetComponent<SpriteRenderer>();
        // Checked only at the start of each pass. If move is not 1 or another sprite is shown when
        // Start runs, the coroutine ends at once and the object never moves.
        while (move == 1 && sr.sprite == sprite)
        {
            sr = GetComponent<SpriteRenderer>();

            while (sr.sprite != sprite)
            {
                // Negating the x scale mirrors the object, for example 1 becomes -1, and five
                // seconds later it is back to 1.
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                sr = GetComponent<SpriteRenderer>();
                yield return new WaitForSeconds(5);

            }

            sr = GetComponent<SpriteRenderer>();
            rb = GetComponent<Rigidbody2D>();
            // Nothing here clears this velocity; it stays applied through the following waits
            // until startPosition replaces it.
            rb.velocity = endPosition;
            sr = GetComponent<SpriteRenderer>();


            while (sr.sprite != sprite)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                sr = GetComponent<SpriteRenderer>();
                yield return new WaitForSeconds(5);

            }
            yield return new WaitForSeconds(2);
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            sr = GetComponent<SpriteRenderer>();
            rb.velocity = startPosition;
            sr = GetComponent<SpriteRenderer>();

            while (sr.sprite != sprite)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                sr = GetComponent<SpriteRenderer>();
                yield return new WaitForSeconds(5);

            }
            yield return new WaitForSeconds(2);
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
            sr = GetComponent<SpriteRenderer>();

            while (sr.sprite != sprite)
            {
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                sr = GetComponent<SpriteRenderer>();
                yield return new WaitForSeconds(5);

            }
        }
        
    }
}
