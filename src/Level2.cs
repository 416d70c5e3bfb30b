/*
 * A Player entering the trigger loads the scene named by level and sets the time scale back to 1.
 */
using UnityEngine;
[System.Serializable]
public class Level2 : MonoBehaviour {
    public string level;
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            
            Application.LoadLevel(level);
            Time.timeScale = 1;
        }
    }
    
}
