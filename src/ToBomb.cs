/*
 * Ten scaled seconds after starting, loads the scene named level and sets the time scale to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class ToBomb : MonoBehaviour {
    public string level;
    public IEnumerator Start()
    {
       
        yield return new WaitForSeconds(10);
        Application.LoadLevel(level);
        Time.timeScale = 1;
    }
}
