using UnityEngine;

public class SetTuto : MonoBehaviour
{

    public GameObject TutoActivo;

    // Start is called before the first frame update
    void Start()
    {
        // The static flag is read only at scene start, so a later toggle shows up on the next
        // load.
        if (Tutorial.ActivarTutorial)
        {
            TutoActivo.SetActive(true);
        }
        if (!Tutorial.ActivarTutorial)
        {
            TutoActivo.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
