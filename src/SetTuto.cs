using UnityEngine;

public class SetTuto : MonoBehaviour
{

    public GameObject TutoActivo;
    private bool aaa = true;

    // Start is called before the first frame update
    void Start()
    {
        // The static flag is read only at scene start, so a later toggle shows up on the next
        // load.
        aaa = Tutorial.ActivarTutorial;
        if (aaa)
        {
            TutoActivo.SetActive(true);
        }
        if (!aaa)
        {
            TutoActivo.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
