/*
 * Adds up how long a Player stays in the trigger. At the threshold it slows time, shows YouLose at
 * half scale and loads level. Leaving before then clears the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Lose : MonoBehaviour {
    public float timer;
    public float timeToLoad;
    public bool loading;
    public bool stop;
    public string level;

    // Use this for initialization
    public Lose () {
        timeToLoad = 4f;
	}
	
	public IEnumerator OnTriggerStay2D (Collider2D col) {
       
            if (col.gameObject.tag == "Player" && loading == false)
        {

            timer += Time.deltaTime;
            
            // With the default timeToLoad of 4, this fires after 0.6 seconds of stay, since 0.6 +
            // 3.4 = 4.
            if (timer + 3.4f >= timeToLoad)

            {
                Time.timeScale = 0.25f;
                GameObject.Find("YouLose").GetComponent<Transform>().localScale = new Vector3(0.5f, 0.5f, 1);
                stop = true;
                // While loading is set, later stay calls skip the whole sequence until the Player
                // exits.
                loading = true;
               
                yield return new WaitForSeconds(0.15f);
                Time.timeScale = 1;
                Application.LoadLevel(level);
               

            }
           
        }
                
	}
    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            timer = 0;
            loading = false;
        }
    }
}
