// The host's part, as the engine and the scene would play it: builds the objects, wires their public
// fields, sends the engine's messages and presses the mouse, then prints what the game's scripts did.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

// Scripts get no message until Escena.Enviar or Escena.Cuadro runs, so all this wiring is done
// before any Awake or Start.
var estado = Escena.Objeto ().AddComponent<EstadoJuego> ();
var control = Escena.Jugador ();
var cuerpo = control.GetComponent<Rigidbody2D> ();
var animator = control.GetComponent<Animator> ();
var audio = control.GetComponent<AudioSource> ();
var observador = Escena.Objeto ().AddComponent<Observador> ();
var camara = Escena.Objeto (y: 1).AddComponent<SeguirPersonaje> ();
camara.persona = control.transform;
var flecha = Escena.Objeto ();
var tutorial = Escena.Objeto ().AddComponent<Tutorial> ();
tutorial.Flecha = flecha;
var tutoActivo = Escena.Objeto ();
Escena.Objeto ().AddComponent<SetTuto> ().TutoActivo = tutoActivo;
var panel = Escena.Objeto ();
var quitar = panel.AddComponent<PauseQuitar> ();
(quitar.Tutor, quitar.control2) = (panel, control);
// The panel is hidden after its script is added, and FindObjectsOfType skips inactive objects, so
// PauseQuitar gets no frames until the panel is shown again.
panel.SetActive (false);
// The pause and PauseQuitar share one panel and one player: the pause stops time and shows the
// panel, and PauseQuitar undoes both on a tap.
var pausa = Escena.Objeto ().AddComponent<PauseTutorial> ();
(pausa.Tuto, pausa.control2) = (panel, control);
var inicio = Escena.Objeto ();
inicio.AddComponent<TutorialInicio> ().Tutorz = inicio;
var lata = Escena.Objeto ();
lata.AddComponent<Animator> ();
var lataCuerpo = lata.AddComponent<Rigidbody2D> ();
lata.AddComponent<EnJuego> ();
var movil = Escena.Objeto ().AddComponent<Rigidbody2D> ();
movil.gameObject.AddComponent<VelocidadObj> ();
var zona = Escena.Objeto ().AddComponent<JugadorPerdio> ();

// Prints the velocity and any clip started since the last call, then clears the playing flag so
// the next report shows only new sound.
void Ver (string que) {
	Console.WriteLine ($"{que}: velocity ({cuerpo.velocity.x}, {cuerpo.velocity.y})"
		+ (audio.isPlaying ? $", sound {audio.clip.name} at {audio.volume}" : ""));
	audio.isPlaying = false;
	cuerpo.velocity.y = 0;  // no gravity here: the player lands before the next tap
}

// Every Awake runs before any Start, and the observer registers in Awake, so it hears the
// start-running notice of the first tap.
Escena.Enviar ("Awake");
Escena.Enviar ("Start");
Console.WriteLine ($"Best score loaded: {estado.puntuacionMaxima}; sign-in asked of {Social.Active.GetType ().Name}");
Console.WriteLine ($"Tutorial arrow shown: {flecha.activeSelf}; tutorial object shown: {tutoActivo.activeSelf}");
tutorial.gameObject.SendMessage ("OnMouseDown");
Console.WriteLine ($"Tutorial switch clicked: arrow shown {flecha.activeSelf}");

// The first tap only starts the run; the running speed appears on the next frame, which has no
// tap.
Escena.Cuadro (true);
Console.WriteLine ($"First tap: corriendo {control.corriendo}, start overlay shown {inicio.activeSelf}");
Escena.Cuadro ();
Ver ($"Running (moving object at {movil.velocity.x})");

// A probe is touched by a collider on its layer, set exactly at the probe's position; the probes
// are separate objects and stay put when the player moves.
var suelo = Escena.En (Escena.Suelo, control.comprobadorSuelo);
var balon = Escena.En (Escena.Pies, control.comprobadorBalon);
balon.gameObject.tag = "Balon";
Escena.Cuadro (true);
Ver ($"Tap with pisandosuelo {animator.GetBool ("pisandosuelo")}, balonenpie {animator.GetBool ("balonenpie")}: ball jump");
Object.Destroy (suelo.gameObject);
Escena.Cuadro (true);
Ver ($"Tap in the air with the ball: Sombrero1 {animator.GetBool ("Sombrero1")}");
Object.Destroy (balon.gameObject);
suelo = Escena.En (Escena.Suelo, control.comprobadorSuelo);
Escena.Cuadro (true);
Ver ($"Tap on the ground without the ball: Brinca {animator.GetBool ("Brinca")}");
// One collider is present at a time and is destroyed before the next, so a single probe matches on
// each tap.
foreach (var (capa, comprobador, parametro) in new[] { (Escena.Cabeza, control.comprobadorBalon, "clickcabeza"),
		(Escena.Piernas, control.comprobadorBalon, "clickpiernas"), (Escena.Agachar, control.perderBalon, "Agachar") }) {
	var otro = Escena.En (capa, comprobador);
	Escena.Cuadro (true);
	Ver ($"Tap: {parametro} {animator.GetBool (parametro)}");
	Object.Destroy (otro.gameObject);
}

// Each score gets one frame. The speed test shows that the speed depends on the order of the
// scores seen, so this list only climbs.
foreach (var puntos in new[] { 150, 300, 400, 600 }) {
	control.puntuacion.puntuacion = puntos;
	Escena.Cuadro ();
	Console.WriteLine ($"Score {puntos}: velocidad {control.velocidad}");
}
// In the camera test only x is followed: a player at x 5 puts the camera at x 11.
control.transform.position = new Vector3 (40, 0, 0);
Escena.Cuadro ();
Console.WriteLine ($"Player at x 40: camera at ({camara.transform.position.x}, {camara.transform.position.y})");

// Once time stops, Cuadro skips FixedUpdate and only Update runs, which is where the panel reads
// the next tap.
pausa.gameObject.SendMessage ("OnTriggerEnter2D", balon);
Console.WriteLine ($"Ball reaches the tutorial: timeScale {Time.timeScale}, panel shown {panel.activeSelf}");
Escena.Cuadro (true);
Console.WriteLine ($"Next tap: timeScale {Time.timeScale}, panel shown {panel.activeSelf}");

lata.SendMessage ("OnTriggerEnter2D", Escena.Objeto ("EnJuego").AddComponent<Collider2D> ());
Console.WriteLine ($"Kick reaches the can: velocity ({lataCuerpo.velocity.x}, {lataCuerpo.velocity.y})");
// The lose zone gets a collider on the player, and the observer prints the death notice.
zona.gameObject.SendMessage ("OnTriggerEnter2D", control.gameObject.AddComponent<Collider2D> ());

Escena.En (Escena.Roca, control.comprobadorBalon);
Escena.Cuadro ();
Ver ($"Player hits a rock: caidaRoca {animator.GetBool ("caidaRoca")}, Finjuego {control.Finjuego}");
// Guardar stores the best score under puntuacionMaxima, which is read back below.
estado.puntuacionMaxima = control.puntuacion.puntuacion;
estado.Guardar ();
Console.WriteLine ($"Best score saved: {PlayerPrefs.GetInt ("puntuacionMaxima")}");

/// <summary>The scene's host: builds objects as the editor would wire them and plays the engine's frames.</summary>
public static class Escena {
	/// <summary>
	/// Jugador sets each mask to 1 &lt;&lt; layer, so a collider on one of these layers matches
	/// only its own mask.
	/// </summary>
	public const int Suelo = 8, Pies = 9, Cabeza = 10, Piernas = 11, Roca = 12, Agachar = 13, Arbol = 14, Aire = 15, ArribaArbol = 16;

	/// <summary>
	/// A GameObject joins the scene list when it is built, so Enviar and FindObjectsOfType find it
	/// from then on.
	/// </summary>
	public static GameObject Objeto (string tag = "Untagged", float x = 0, float y = 0) {
		var objeto = new GameObject { tag = tag };
		objeto.transform.position = new Vector3 (x, y, 0);
		return objeto;
	}

	/// <summary>The player with its body, four probes, one mask a layer and its sounds.</summary>
	public static Control_2 Jugador () {
		var jugador = Objeto ("Player");
		jugador.AddComponent<Animator> ();
		jugador.AddComponent<Rigidbody2D> ();
		jugador.AddComponent<AudioSource> ();
		var control = jugador.AddComponent<Control_2> ();
		control.puntuacion = jugador.AddComponent<Puntuacion> ();
		// The probes sit around a player at the origin: ground one unit below, ball ahead and
		// below, loss ahead and above, and body half a unit ahead.
		control.comprobadorSuelo = Objeto (y: -1).transform;
		control.comprobadorBalon = Objeto (x: 1, y: -1).transform;
		control.perderBalon = Objeto (x: 1, y: 1).transform;
		control.sentircuerpo = Objeto (x: 0.5f).transform;
		control.mascaraSuelo = 1 << Suelo;
		control.mascaraPies = 1 << Pies;
		control.mascaraCaveza = 1 << Cabeza;
		control.mascraPiernas = 1 << Piernas;
		control.mascaraPerderSuelo = 1 << Roca;
		control.mascaraAgachar = 1 << Agachar;
		control.mascaraArbol = 1 << Arbol;
		control.mascaraPerderAire = 1 << Aire;
		control.mascaraArribaArbol = 1 << ArribaArbol;
		control.AudioSalto = new AudioClip { name = "AudioSalto" };
		control.AudioBalon = new AudioClip { name = "AudioBalon" };
		control.AudioBarrerse = new AudioClip { name = "AudioBarrerse" };
		return control;
	}

	/// <summary>A collider on that layer, placed at the probe.</summary>
	public static Collider2D En (int capa, Transform comprobador) {
		// The collider sits at the probe's position, so OverlapCircle finds it at distance zero
		// whatever the radius.
		var objeto = Objeto (x: comprobador.position.x, y: comprobador.position.y);
		objeto.layer = capa;
		return objeto.AddComponent<Collider2D> ();
	}

	public static void Enviar (string mensaje, object valor = null) {
		// Only live, active GameObjects get the message, and each passes it to all its components;
		// objects made during the loop wait for the next call.
		foreach (var objeto in Object.FindObjectsOfType<GameObject> ()) objeto.SendMessage (mensaje, valor);
	}

	/// <summary>One frame: FixedUpdate unless time is stopped, then Update, the mouse pressed or not.</summary>
	public static void Cuadro (bool clic = false) {
		// The press lasts this frame only, so FixedUpdate and Update both see it.
		Input.mousePresionado = clic;
		// Stopped time skips FixedUpdate, but Update still runs so a paused game can read a tap.
		if (Time.timeScale > 0) Enviar ("FixedUpdate");
		Enviar ("Update");
		Input.mousePresionado = false;
	}
}

/// <summary>Hears the game's two notifications and keeps them.</summary>
public class Observador : MonoBehaviour {
	public readonly List<string> avisos = new List<string> ();

	/// <summary>
	/// The observer registers in Awake, so Awake must be sent before any notice is posted.
	/// </summary>
	void Awake () {
		NotificationCenter.DefaultCenter ().AddObserver (this, "PersonajeempiezaACOrrer");
		NotificationCenter.DefaultCenter ().AddObserver (this, "PersonajeHaMuerto");
	}

	void PersonajeempiezaACOrrer (Component quien) { Oir ("PersonajeempiezaACOrrer", quien); }
	void PersonajeHaMuerto (Component quien) { Oir ("PersonajeHaMuerto", quien); }

	void Oir (string aviso, Component quien) {
		avisos.Add (aviso);
		Console.WriteLine ($"Notice {aviso} from {quien.GetType ().Name}");
	}
}
