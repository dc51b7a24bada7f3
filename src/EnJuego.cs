using UnityEngine;

public class EnJuego : MonoBehaviour {
	private Animator animator;

	public float velx = 2.0f;
	public float vely = 2.0f;

	void Awake(){
		animator = GetComponent<Animator>();
	}
	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    	/// <summary>
    	/// Only a trigger tagged EnJuego launches this object, at the fixed velocity (velx, vely),
    	/// 2 by 2 by default.
    	/// </summary>
    	void OnTriggerEnter2D(Collider2D collider) {
			if (collider.tag == "EnJuego") {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (velx,vely);
			animator.SetBool("EnJuegoLata",true);
		}
	}
}
