using UnityEngine;

/// <summary>
/// This behaviour has no logic and only marks its object.
/// </summary>
public class playAudio : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
