using UnityEngine;

/// <summary>
/// Opens the about screen and hides the mm panel.
/// </summary>
public class aboutUsHandlerScript : MonoBehaviour
{

    public GameObject mm;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void openAboutUsScreen()
    {
        gameObject.SetActive(true);
        mm.SetActive(false);
    }

}
