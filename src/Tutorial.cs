using UnityEngine;

public class Tutorial : MonoBehaviour
{   public GameObject Flecha;
    /// <summary>
    /// It is static so the choice outlives scene loads.
    /// </summary>
    public static bool ActivarTutorial=true;
    private bool F1 = true;

    // Start is called before the first frame update
    void Start()
    {
        F1 =ActivarTutorial;
        Flecha.SetActive(F1);
    }

    void OnMouseDown(){
        
        // Each click flips the flag and the arrow together.
        ActivarTutorial = !ActivarTutorial;
        F1 =ActivarTutorial;
        Flecha.SetActive(F1);

    }
   
}
