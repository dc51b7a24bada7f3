using UnityEngine;

public class JugadorPerdio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D (Collider2D other) {
			// The player or the ball touching this posts the death notice. Debug.Break only pauses
			// the editor.
			if (other.tag == "Player" || other.tag == "Balon") {
				
				Debug.Log("Murio");
				NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto");
				Debug.Break ();
			}
	}
}
