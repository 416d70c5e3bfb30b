/*
 * Checks every frame for YouLose at the half scale that Lose gives it. When found, it reloads
 * scene index 1 after 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class ReLevel1 : MonoBehaviour {
    public void Update()
    {
        if (GameObject.Find("YouLose").GetComponent<Transform>().localScale == new Vector3(0.5f, 0.5f, 1)) StartCoroutine(Wait());
    }
    public IEnumerator Wait()
    {


        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(1);
        Time.timeScale = 1;


    }
}
