/*
 * Fifteen scaled seconds after starting, loads the scene named level and sets the time scale to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class ToLevel1 : MonoBehaviour {
    public string level;
    public IEnumerator Start()
    {

        yield return new WaitForSeconds(15);
        Application.LoadLevel(level);
        Time.timeScale = 1;
    }


}
