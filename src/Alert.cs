/*
 * While a Player-tagged collider stays in the trigger, the attached SpriteRenderer steps through
 * sprite, sprite1, sprite2 and sprite0, one step every 1.5 seconds. Both handlers return
 * IEnumerator, so Unity runs them as coroutines, and the exit handler ends the enter loop through
 * StopAllCoroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Alert : MonoBehaviour {
    public SpriteRenderer sr;
    public Sprite sprite;
    public Sprite sprite0;
    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite spriter;
    public int count;



    public IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {

          
           // Nothing inside changes the tag, so this loop runs until the exit handler stops it.
           while (other.gameObject.tag == "Player")
            {

                // Once count passes 3, no branch matches and spriter keeps sprite0, so the sprite
                // stays on sprite0.
                if (count == 0)
                {
                    spriter = sprite;


                }
                else if (count == 1)
                {
                    spriter = sprite1;

                }
                else if (count == 2)
                {
                    spriter = sprite2;

                }
                else if (count == 3)
                {
                    spriter = sprite0;
                }

                if (other.gameObject.tag == "Player")
                {
                    sr = GetComponent<SpriteRenderer>();
                    sr.sprite = spriter;
                    yield return new WaitForSeconds(1.5f);
                    count += 1;
                }
            }


           
        }



    }
    public IEnumerator OnTriggerExit2D(Collider2D other)
    {

        if (other.gameObject.tag == "Player") StopAllCoroutines();
        sr = GetComponent<SpriteRenderer>();
        // The reset to sprite0 and count 0 runs on any exit, not only a Player's.
        sr.sprite = sprite0;
        count = 0;

        yield return null;
       

    }

}
