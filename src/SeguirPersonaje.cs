using UnityEngine;


public class SeguirPersonaje : MonoBehaviour {
	public Transform persona;
	public float separacion = 6;


	// Use this for initialization


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The camera follows only on x, kept separacion ahead; y and z stay fixed.
		transform.position = new Vector3 (persona.position.x + separacion, transform.position.y, transform.position.z);

		
	}
}
