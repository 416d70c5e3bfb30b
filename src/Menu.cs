/*
 * A Player entering the trigger loads scene index 0 and sets the time scale back to 1.
 */
using UnityEngine;
[System.Serializable]
public class Menu : MonoBehaviour {
    public void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            Application.LoadLevel(0);
            Time.timeScale = 1;
        }
    }
}
