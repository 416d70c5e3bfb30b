/*
 * When an object named Bomb enters, slows time to a quarter and shows YouWin at full scale. After
 * 0.5 scaled seconds, about two real seconds, it loads Menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class BombFin : MonoBehaviour {

    public IEnumerator OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Bomb")
        {
            
            Time.timeScale = 0.25f;
            GameObject.Find("YouWin").GetComponent<Transform>().localScale = new Vector3(1,1,1);
            yield return new WaitForSeconds(0.5f);
            Time.timeScale = 1;
            Application.LoadLevel("Menu");
            
            
        }

    }
}
