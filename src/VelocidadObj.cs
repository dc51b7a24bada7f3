using UnityEngine;

public class VelocidadObj : MonoBehaviour {
	private bool corriendo;
	public float Velocidad = 2.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// After the first tap this object moves at Velocidad by itself, and corriendo is never reset.
	/// </summary>
	void FixedUpdate () {
	         if (corriendo) {
			GetComponent<Rigidbody2D>().velocity = new Vector2 (Velocidad, GetComponent<Rigidbody2D>().velocity.y);		
		}
	}
	void Update () {
        //Para verificar el click del mouse
        if (Input.GetMouseButtonDown(0) && !corriendo) {
			corriendo = true;   
        }
	}    
   
}
