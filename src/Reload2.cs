/*
 * While Tab is held, loads the scene named LevelTwoPrototype and leaves the time scale unchanged.
 */
using UnityEngine;
[System.Serializable]
public class Reload2 : MonoBehaviour {
    public void Update()
    {
        if (Input.GetKey("tab")) Application.LoadLevel("LevelTwoPrototype");
    }

}
