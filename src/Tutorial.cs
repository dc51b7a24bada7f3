using UnityEngine;

public class Tutorial : MonoBehaviour
{   public GameObject Flecha;
    /// <summary>
    /// It is static so the choice outlives scene loads.
    /// </summary>
    public static bool ActivarTutorial=true;

    // Start is called before the first frame update
    void Start()
    {
        Flecha.SetActive(ActivarTutorial);
    }

    void OnMouseDown(){
        
        // Each click flips the flag and the arrow together.
        ActivarTutorial = !ActivarTutorial;
        Flecha.SetActive(ActivarTutorial);

    }
   
}
