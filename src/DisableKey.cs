using UnityEngine;
/// <summary>
/// Start and Update are both empty, so this adds no behaviour.
/// </summary>
[System.Serializable]
public class DisableKey : MonoBehaviour {
    
    // Use this for initialization
    public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
   
}
