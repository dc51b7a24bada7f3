using UnityEngine;

public class PauseQuitar : MonoBehaviour
{
    public GameObject Tutor;
    public Control_2 control2;

    // Update is called once per frame
    void Update()
    {
        
        // Update still runs at timeScale 0, so the tap that sets YA resumes time here.
        if (control2.YA == true){
            Time.timeScale = 1f;
            Tutor.SetActive(false);
        }
    }
}
