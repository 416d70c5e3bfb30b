/*
 * Holding Tab loads scene index 1 and puts the time scale back to normal.
 */
using UnityEngine;
[System.Serializable]
public class Level1 : MonoBehaviour {
    public void Update()
    {
        if (Input.GetKey("tab"))
        {
            Application.LoadLevel(1);
            Time.timeScale = 1;
        }
    }
    
}
