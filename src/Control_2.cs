/*
 * Runs the player in an endless runner: FixedUpdate pushes the body right at a score-based speed,
 * samples overlap circles into ground, ball and obstacle flags, and mirrors them to the animator.
 * Update reads those flags from the latest physics step on each mouse click to jump, head, kick or
 * slide. The first click only starts the run. Any obstacle contact stops forward motion and posts
 * "PersonajeHaMuerto" once, guarded by Finjuego. YA is raised on every click so PauseQuitar can
 * resume play after PauseTutorial freezes it.
 */
using UnityEngine;

public class Control_2 : MonoBehaviour {
    public bool YA;
	public Puntuacion puntuacion;
	public float fuerzaSalto = 10.0f;
	private float fuerzaCaida = -3.0f;
	private float comprobadorRadio = 0.1f;
	private float comprobadorRadioBalon = 1.5f;
	private float comprobadorPerderBalon= 0.5f;
	private float radioAgachar = 0.5f;
	private float radioCuerpo = 0.1f;
	public bool jj;
	private bool enSuelo;
	private bool conBalon;
	private bool conCaveza;
	private bool enPiernas;
	private bool chocoRoca;
	private bool chocoVolador;
	private bool chocoArribaArbol;
	public bool Finjuego=false;
	private bool Agachar;
	private bool Cuerpo;
	public Transform comprobadorSuelo;
	public Transform comprobadorBalon;
	public Transform perderBalon;
	public Transform sentircuerpo;
	public LayerMask mascaraSuelo;
	public LayerMask mascaraPies;
	public LayerMask mascaraCaveza;
	public LayerMask mascraPiernas;
	public LayerMask mascaraPerderSuelo;
	public LayerMask mascaraAgachar;
	public LayerMask mascaraArbol;
	public LayerMask mascaraPerderAire;
	public LayerMask mascaraArribaArbol;
	private bool barriendo = false;
	private Animator animator;
	public bool corriendo;
	private bool cayoEnAire;

	public AudioClip AudioBarrerse;
	public AudioClip AudioSalto;
	public AudioClip AudioBalon;

	public float velocidad = 6.0f;

	public float TimeForWhait = 3.0f;
	private float timer = 0.0f;



	void Awake () {
		animator = GetComponent<Animator>();
	}
	void Start () {
	}
	
	//Para fixed Update
	void FixedUpdate () {
		//Para que se mueva el personaje	
		if (corriendo && Finjuego == false) {
			// Bounds are strict, so a score of exactly 100, 300 or 500 leaves velocidad at its
			// previous value; for example, 250 gives 6.5 and 600 gives 7.5.
			if (puntuacion.puntuacion > 100 && puntuacion.puntuacion < 300) {
				velocidad = 6.5f;
			}
			if (puntuacion.puntuacion > 300 && puntuacion.puntuacion < 500) {
				velocidad = 7.0f;
			}
			if (puntuacion.puntuacion > 500) {
				velocidad = 7.5f;
			}
			// Only the horizontal component is replaced, so jumps and gravity keep their vertical
			// velocity.
			GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad, GetComponent<Rigidbody2D>().velocity.y);		
		}

		//Para animaciones
		animator.SetFloat("Velx", GetComponent<Rigidbody2D>().velocity.x);

		//Para verificar si estamos en el suelo
		enSuelo = Physics2D.OverlapCircle (comprobadorSuelo.position, comprobadorRadio, mascaraSuelo);
		animator.SetBool ("pisandosuelo", enSuelo);

		//Para verificar si tenemos el balon y meter la animacion
		conBalon = Physics2D.OverlapCircle (comprobadorBalon.position, comprobadorRadioBalon, mascaraPies);
		animator.SetBool ("balonenpie", conBalon);

		//Para cabeza
		conCaveza = Physics2D.OverlapCircle (comprobadorBalon.position, comprobadorRadioBalon, mascaraCaveza);
		animator.SetBool ("baloncabeza", conCaveza);

		//Para piernas
		enPiernas = Physics2D.OverlapCircle (comprobadorBalon.position, comprobadorRadioBalon, mascraPiernas);
		animator.SetBool ("balonpiernas", enPiernas);

		//Para checar la colision con la piedra
		chocoRoca = Physics2D.OverlapCircle(comprobadorBalon.position,comprobadorPerderBalon, mascaraPerderSuelo);
		animator.SetBool ("chocosuelo", chocoRoca);

		// This check is centred on perderBalon with radioAgachar, not on comprobadorBalon, so
		// sliding is detected at a separate point.
		Agachar = Physics2D.OverlapCircle(perderBalon.position,radioAgachar, mascaraAgachar);
		Cuerpo = Physics2D.OverlapCircle(sentircuerpo.position,radioCuerpo, mascaraArbol);

		//Para checar la colision aerea
		chocoVolador = Physics2D.OverlapCircle(comprobadorBalon.position,comprobadorPerderBalon, mascaraPerderAire);

		chocoArribaArbol = Physics2D.OverlapCircle (comprobadorBalon.position, comprobadorPerderBalon, mascaraArribaArbol);

		// Each crash branch zeroes horizontal speed and pushes down at fuerzaCaida. The
		// notification is posted before Finjuego is set, so only the first crash of a run sends
		// it.
		if (chocoRoca) {
			animator.SetBool ("caidaRoca", true);
			GetComponent<Rigidbody2D>().velocity= new Vector2(0, fuerzaCaida);
			if (Finjuego == false) NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto");
			Finjuego = true;
		}
		if (Cuerpo) {
			animator.SetBool("caidaArbol",true);
			GetComponent<Rigidbody2D>().velocity= new Vector2(0, fuerzaCaida);
			if (Finjuego == false) NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto");
			Finjuego = true;
		}
		// cayoEnAire lets the air hit branch run only once.
		if (chocoVolador && cayoEnAire==false) {
			animator.SetBool("caidaAire",true);
			GetComponent<Rigidbody2D>().velocity= new Vector2(0, fuerzaCaida);
			if (Finjuego == false) NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto");
			Finjuego = true;
			cayoEnAire = true;
		}
		if (chocoArribaArbol) {
			animator.SetBool("caidaArribaArbol",true);
			GetComponent<Rigidbody2D>().velocity= new Vector2(0, fuerzaCaida);
			if (Finjuego == false) NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto");
			Finjuego = true;
			// Setting cayoEnAire here also keeps a later air hit from running that branch.
			cayoEnAire = true;
		}
	}
	void TimerUpdate () {

		// Adds frame time until TimeForWhait is reached; the next call then logs and resets timer
		// to zero instead of adding.
		if (timer < TimeForWhait)
		{
			timer += Time.deltaTime;

			Debug.Log ("Timer: "+timer);

		}else 
		{
			Debug.Log ("Timer: "+timer);
			timer = 0.0f;
		}

	}
	void Update () {
		//Para verificar el click del mouse
		if (Input.GetMouseButtonDown(0)) {
            // Set on every click, even after the run ends; PauseTutorial clears it when it pauses
            // the game.
            YA = true;
			//si estamos corriendo, verificar acciones de brincar o hacer pase
			if (corriendo) {
				//Brincar
				if (enSuelo && conBalon && Finjuego == false && barriendo == false) {
					// barriendo reflects the slide check from the previous click, because it is
					// updated further down in this same branch.
					GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);

					GetComponent<AudioSource>().clip = AudioSalto;
					GetComponent<AudioSource>().volume = 0.2f;
					GetComponent<AudioSource>().Play();
				}
				
				//Para hacer el toque al brincar			

				if (!enSuelo && conBalon && !Agachar) {
					// A touch in mid-air needs the ball and no slide obstacle; any other click
					// turns this animator flag off again.
					animator.SetBool ("Sombrero1", true); 

					GetComponent<AudioSource>().clip = AudioBalon;
					GetComponent<AudioSource>().volume = 0.7f;
					GetComponent<AudioSource>().Play();

				} else {
					animator.SetBool ("Sombrero1", false);
				}

		//Para poder brincar sin balon
				if (enSuelo && !conBalon) {
					animator.SetBool("Brinca", true);
				}else{
					animator.SetBool("Brinca", false);
				}
		//Para hacer el cabeceo

	if (!conBalon && conCaveza && enSuelo) {
		// The header jump reuses fuerzaSalto and needs the ball at the head rather than at the
		// feet.
		animator.SetBool ("clickcabeza", true);
		GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);


		GetComponent<AudioSource>().clip = AudioBalon;
		GetComponent<AudioSource>().volume = 0.7f;
		GetComponent<AudioSource>().Play();

	} else {
		animator.SetBool ("clickcabeza", false);
	}
	
	//Para hacer el brinco de piernas
	if (!conBalon && enPiernas && enSuelo) {
		animator.SetBool("clickpiernas", true);
		GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);
		
	}else {
		animator.SetBool("clickpiernas", false);
		
	}
	
    // Sliding forces a small downward speed of -1 and sets barriendo, which blocks the foot jump
    // on the next click until a click happens without Agachar.
    if (Agachar) {
			animator.SetBool("Agachar",true);
		GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -1);
		barriendo = true;
		
		GetComponent<AudioSource>().clip = AudioBarrerse;
		GetComponent<AudioSource>().volume = 0.2f;
		GetComponent<AudioSource>().Play();


	} else {
		animator.SetBool("Agachar",false);
		barriendo = false;
	}  
	   
			}else {
				// The first click only starts the run and none of the actions above; later clicks
				// take the branch above.
				corriendo = true;
				NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeempiezaACOrrer");
			}
		}
	}
}
