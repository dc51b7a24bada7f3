using UnityEngine;

public class TutorialInicio : MonoBehaviour
{
    public GameObject Tutorz;

    // Update is called once per frame
    void Update()
    {
        
        // Any tap hides the overlay, and nothing here shows it again.
        if (Input.GetMouseButtonDown(0))
        {   
            Tutorz.SetActive(false);
        }
    }
}
