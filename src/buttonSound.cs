using UnityEngine;

/// <summary>
/// Plays the shared button click, so it can be wired to UI events.
/// </summary>
public class buttonSound : MonoBehaviour
{
    public AudioSource bs;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void buttonSoundPlay()
    {
        bs.Play();
    }
}
