using UnityEngine;

/// <summary>
/// This has no behaviour. Start and Update are empty.
/// </summary>
public class Fighter : MonoBehaviour {
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
