using UnityEngine;

/// <summary>
/// Class: Close
/// Purpose: Simple script that closes a badge screen in squadron info and players stats
/// </summary>
public class Close : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnClick()
    {
        // The button's own name picks the badge; any name but ExitBttn removes the commander
        // badge.
        if (GetComponent<Transform>().name == "ExitBttn")
        {
            // Only one object with this tag is destroyed.
            Destroy(GameObject.FindGameObjectWithTag("squadronBadge"));
        }
        else
        {
            Destroy(GameObject.FindGameObjectWithTag("comanderBadge"));
        }

    }
}
