/*
 * Shows the Controls object while Q is held: it is scaled up on key press and set back to zero on
 * release.
 */
using UnityEngine;
[System.Serializable]
public class ShowControls : MonoBehaviour {
    public void Update()
    {
        if (Input.GetKeyDown("q")) GameObject.Find("Controls").GetComponent<Transform>().localScale = new Vector3(0.9477383f, 0.7572898f, 1);
        if (Input.GetKeyUp("q")) GameObject.Find("Controls").GetComponent<Transform>().localScale = new Vector3(0, 0, 0);
    }

}
