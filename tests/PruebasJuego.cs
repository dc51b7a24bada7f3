/*
 * Checks the game's scripts one job at a time on a scene rebuilt before each test: the constructor
 * destroys what the last test left, resets the shared statics, builds the player and an observer,
 * and sends Awake. Tests drive frames with Escena.Cuadro and press the mouse with Cuadro(true);
 * the statics that every test shares are why parallel runs are turned off.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Objeto = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>One test a job of shared/JOBS.md, on the scene the example's host builds.</summary>
public class PruebasJuego {
	readonly Control_2 control;
	readonly Rigidbody2D cuerpo;
	readonly Animator animator;
	readonly Observador observador;

	public PruebasJuego () {
		// An empty scene and the statics as a fresh start leaves them.
		foreach (var objeto in Objeto.FindObjectsOfType<GameObject> ()) Objeto.Destroy (objeto);
		// A zero left by a pause would make every Cuadro skip FixedUpdate.
		Time.timeScale = 1f;
		Tutorial.ActivarTutorial = true;
		// This is cleared so the next EstadoJuego's Awake takes the instance instead of destroying
		// itself as a copy.
		EstadoJuego.estadoJuego = null;
		Social.Active = null;
		// PlayerPrefs is static, so a saved best score would otherwise carry into the load test.
		PlayerPrefs.DeleteAll ();
		control = Escena.Jugador ();
		cuerpo = control.GetComponent<Rigidbody2D> ();
		animator = control.GetComponent<Animator> ();
		observador = Escena.Objeto ().AddComponent<Observador> ();
		Escena.Enviar ("Awake");
	}

	/// <summary>
	/// The collider sits at the origin on layer 0, which no probe mask includes, so it counts only
	/// when it is sent to a trigger by hand.
	/// </summary>
	static Collider2D Con (string tag) { return Escena.Objeto (tag).AddComponent<Collider2D> (); }

	/// <summary>
	/// The tap only starts the run and the next frame applies its speed, so tests of running
	/// behaviour begin with this.
	/// </summary>
	void Correr () {
		Escena.Cuadro (true);
		Escena.Cuadro ();
	}

	[Fact]
	public void El_primer_toque_solo_arranca_y_luego_se_corre_a_velocidad () {
		Escena.En (Escena.Suelo, control.comprobadorSuelo);
		Escena.En (Escena.Pies, control.comprobadorBalon);
		Escena.Cuadro (true);
		Assert.True (control.corriendo);
		Assert.Equal (new[] { "PersonajeempiezaACOrrer" }, observador.avisos);
		Assert.Equal (new Vector2 (0, 0), cuerpo.velocity);
		cuerpo.velocity.y = 3f;
		Escena.Cuadro ();
		Assert.Equal (new Vector2 (6, 3), cuerpo.velocity);
	}

	[Fact]
	public void La_velocidad_sube_con_la_puntuacion_y_se_queda_en_300_y_500 () {
		Correr ();
		// There is one frame per pair, in order. A score of 100, or exactly 300 or 500, keeps the
		// speed the last frame had, while 101, 301 and 501 each raise it by half a unit.
		foreach (var (puntos, velocidad) in new[] { (100, 6f), (300, 6f), (101, 6.5f), (300, 6.5f), (301, 7f), (500, 7f), (501, 7.5f) }) {
			control.puntuacion.puntuacion = puntos;
			Escena.Cuadro ();
			Assert.Equal (velocidad, cuerpo.velocity.x);
		}
	}

	[Fact]
	public void Cada_sonda_pone_solo_su_parametro_en_el_animator () {
		// Parameters and layers pair up by index, with one collider per frame, so the check i == j
		// wants that layer's parameter true and the other four false.
		var parametros = new[] { "pisandosuelo", "balonenpie", "baloncabeza", "balonpiernas", "chocosuelo" };
		var capas = new[] { Escena.Suelo, Escena.Pies, Escena.Cabeza, Escena.Piernas, Escena.Roca };
		// The run never starts here; the probes are read anyway, and Velx should end equal to this
		// x of 4.
		cuerpo.velocity.x = 4f;
		for (int i = 0; i < capas.Length; i++) {
			var colisionador = Escena.En (capas[i], i == 0 ? control.comprobadorSuelo : control.comprobadorBalon);
			Escena.Cuadro ();
			for (int j = 0; j < parametros.Length; j++) Assert.Equal (i == j, animator.GetBool (parametros[j]));
			Objeto.Destroy (colisionador.gameObject);
		}
		Assert.Equal (4f, animator.GetFloat ("Velx"));
	}

	[Fact]
	public void Cada_toque_corriendo_hace_la_accion_de_lo_que_tocan_las_sondas () {
		var audio = control.GetComponent<AudioSource> ();
		Correr ();
		// Each step adds or removes one collider so the tap meets the intended mix of probes.
		var suelo = Escena.En (Escena.Suelo, control.comprobadorSuelo);
		var balon = Escena.En (Escena.Pies, control.comprobadorBalon);
		Escena.Cuadro (true);
		Assert.Equal ((10f, control.AudioSalto, 0.2f), (cuerpo.velocity.y, audio.clip, audio.volume));
		Objeto.Destroy (suelo.gameObject);
		Escena.Cuadro (true);
		Assert.True (animator.GetBool ("Sombrero1"));
		Assert.Equal ((control.AudioBalon, 0.7f), (audio.clip, audio.volume));
		Objeto.Destroy (balon.gameObject);
		suelo = Escena.En (Escena.Suelo, control.comprobadorSuelo);
		Escena.Cuadro (true);
		Assert.True (animator.GetBool ("Brinca"));
		foreach (var (capa, parametro) in new[] { (Escena.Cabeza, "clickcabeza"), (Escena.Piernas, "clickpiernas") }) {
			var otro = Escena.En (capa, control.comprobadorBalon);
			// y is reset so the 10 checked below comes from this tap.
			cuerpo.velocity.y = 0f;
			Escena.Cuadro (true);
			Assert.True (animator.GetBool (parametro));
			Assert.Equal (10f, cuerpo.velocity.y);
			Objeto.Destroy (otro.gameObject);
		}
		// A slide blocks the next ball jump, and only that one.
		var agachar = Escena.En (Escena.Agachar, control.perderBalon);
		Escena.Cuadro (true);
		Assert.True (animator.GetBool ("Agachar"));
		Assert.Equal ((-1f, control.AudioBarrerse, 0.2f), (cuerpo.velocity.y, audio.clip, audio.volume));
		Objeto.Destroy (agachar.gameObject);
		Escena.En (Escena.Pies, control.comprobadorBalon);
		cuerpo.velocity.y = 0f;
		Escena.Cuadro (true);
		Assert.Equal (0f, cuerpo.velocity.y);
		Escena.Cuadro (true);
		Assert.Equal (10f, cuerpo.velocity.y);
	}

	[Theory]
	[InlineData (Escena.Roca, "caidaRoca")]
	[InlineData (Escena.Arbol, "caidaArbol")]
	[InlineData (Escena.Aire, "caidaAire")]
	[InlineData (Escena.ArribaArbol, "caidaArribaArbol")]
	public void Cada_choque_mata_avisa_una_vez_y_para_la_carrera (int capa, string parametro) {
		Correr ();
		// Trees are felt by the body probe; every other obstacle sits at the ball probe.
		var obstaculo = Escena.En (capa, capa == Escena.Arbol ? control.sentircuerpo : control.comprobadorBalon);
		// Two frames against the obstacle check that the death is posted once, not once a frame.
		Escena.Cuadro ();
		Escena.Cuadro ();
		Assert.True (animator.GetBool (parametro));
		Assert.True (control.Finjuego);
		Assert.Equal (new Vector2 (0, -3), cuerpo.velocity);
		Assert.Single (observador.avisos, "PersonajeHaMuerto");
		Objeto.Destroy (obstaculo.gameObject);
		// After the obstacle is gone, the finished run must not pick up speed again.
		Escena.Cuadro ();
		Assert.Equal (0f, cuerpo.velocity.x);
	}

	[Fact]
	public void Un_aviso_llega_solo_a_los_observadores_de_su_nombre () {
		// This observer listens only for the start-running name, while the constructor's observer
		// listens for both, so each post must reach only the matching lists.
		var otro = Escena.Objeto ().AddComponent<Observador> ();
		NotificationCenter.DefaultCenter ().AddObserver (otro, "PersonajeempiezaACOrrer");
		NotificationCenter.DefaultCenter ().PostNotification (control, "PersonajeHaMuerto");
		Assert.Equal (new[] { "PersonajeHaMuerto" }, observador.avisos);
		Assert.Empty (otro.avisos);
		NotificationCenter.DefaultCenter ().PostNotification (control, "PersonajeempiezaACOrrer");
		Assert.Equal (new[] { "PersonajeempiezaACOrrer" }, otro.avisos);
	}

	[Fact]
	public void La_zona_de_perder_mata_al_jugador_o_al_balon_y_nada_mas () {
		var zona = Escena.Objeto ().AddComponent<JugadorPerdio> ();
		// Output is captured to count the Murio lines the zone logs; two such lines split the text
		// into three parts, hence the minus one.
		var salida = new StringWriter ();
		Console.SetOut (salida);
		foreach (var tag in new[] { "Player", "Balon", "Suelo" }) zona.gameObject.SendMessage ("OnTriggerEnter2D", Con (tag));
		Assert.Equal (new[] { "PersonajeHaMuerto", "PersonajeHaMuerto" }, observador.avisos);
		Assert.Equal (2, salida.ToString ().Split ("Murio\n").Length - 1);
	}

	[Fact]
	public void La_lata_sale_solo_con_un_disparador_EnJuego () {
		var lata = Escena.Objeto ();
		var animatorLata = lata.AddComponent<Animator> ();
		var cuerpoLata = lata.AddComponent<Rigidbody2D> ();
		lata.AddComponent<EnJuego> ();
		// Awake is sent by hand because this object was built after the constructor sent Awake.
		lata.SendMessage ("Awake");
		lata.SendMessage ("OnTriggerEnter2D", Con ("Player"));
		Assert.False (animatorLata.GetBool ("EnJuegoLata"));
		lata.SendMessage ("OnTriggerEnter2D", Con ("EnJuego"));
		Assert.True (animatorLata.GetBool ("EnJuegoLata"));
		Assert.Equal (new Vector2 (2, 2), cuerpoLata.velocity);
	}

	[Fact]
	public void El_estado_del_juego_es_uno_carga_y_guarda_la_mejor_puntuacion () {
		var primero = Escena.Objeto ().AddComponent<EstadoJuego> ();
		primero.gameObject.SendMessage ("Awake");
		primero.gameObject.SendMessage ("Start");
		Assert.IsType<PlayGamesPlatform> (Social.Active);
		Assert.Equal (0, primero.puntuacionMaxima);
		var copia = Escena.Objeto ().AddComponent<EstadoJuego> ();
		// The second EstadoJuego's Awake finds the instance taken and destroys its own object.
		copia.gameObject.SendMessage ("Awake");
		Assert.False (copia.gameObject);
		Assert.Same (primero, EstadoJuego.estadoJuego);
		primero.puntuacionMaxima = 42;
		// Guardar on the destroyed copy saves the instance's 42, which the next Start loads back
		// after it is zeroed.
		copia.Guardar ();
		primero.puntuacionMaxima = 0;
		primero.gameObject.SendMessage ("Start");
		Assert.Equal (42, primero.puntuacionMaxima);
	}

	[Fact]
	public void El_tutorial_pausa_con_el_balon_y_el_siguiente_toque_lo_quita () {
		var panel = Escena.Objeto ();
		var quitar = panel.AddComponent<PauseQuitar> ();
		(quitar.Tutor, quitar.control2) = (panel, control);
		panel.SetActive (false);
		var pausa = Escena.Objeto ().AddComponent<PauseTutorial> ();
		(pausa.Tuto, pausa.control2, control.YA) = (panel, control, true);
		foreach (var tag in new[] { "Player", "Balon" }) pausa.gameObject.SendMessage ("OnTriggerEnter2D", Con (tag));
		Assert.Equal ((false, 0f, true), (control.YA, Time.timeScale, panel.activeSelf));
		// The game is paused and there is no tap: FixedUpdate is skipped, Update runs, and time
		// must stay stopped.
		Escena.Cuadro ();
		Assert.Equal (0f, Time.timeScale);
		// The tap reaches Update while time is stopped, and the panel, now active, lets its
		// PauseQuitar read it.
		Escena.Cuadro (true);
		Assert.Equal ((true, 1f, false), (control.YA, Time.timeScale, panel.activeSelf));
	}

	[Fact]
	public void La_camara_sigue_al_jugador_solo_en_x () {
		var camara = Escena.Objeto ().AddComponent<SeguirPersonaje> ();
		camara.persona = control.transform;
		camara.transform.position = new Vector3 (0, 1, -10);
		control.transform.position = new Vector3 (5, 2, 0);
		Escena.Cuadro ();
		// x 11 is the player's 5 plus an offset of 6, while the camera keeps its own y of 1 and z
		// of -10.
		Assert.Equal (new Vector3 (11, 1, -10), camara.transform.position);
	}

	[Fact]
	public void El_interruptor_del_tutorial_cambia_la_bandera_y_la_flecha () {
		var flecha = Escena.Objeto ();
		var tutoActivo = Escena.Objeto ();
		var tutorial = Escena.Objeto ().AddComponent<Tutorial> ();
		tutorial.Flecha = flecha;
		Escena.Objeto ().AddComponent<SetTuto> ().TutoActivo = tutoActivo;
		// ActivarTutorial is static, so a click on one object changes what SetTuto's Start does on
		// another.
		Tutorial.ActivarTutorial = false;
		Escena.Enviar ("Start");
		Assert.Equal ((false, false), (flecha.activeSelf, tutoActivo.activeSelf));
		tutorial.gameObject.SendMessage ("OnMouseDown");
		Assert.Equal ((true, true), (Tutorial.ActivarTutorial, flecha.activeSelf));
		Escena.Enviar ("Start");
		Assert.True (tutoActivo.activeSelf);
	}

	[Fact]
	public void Cualquier_toque_quita_la_pantalla_de_inicio () {
		var inicio = Escena.Objeto ();
		inicio.AddComponent<TutorialInicio> ().Tutorz = inicio;
		Escena.Cuadro ();
		Assert.True (inicio.activeSelf);
		Escena.Cuadro (true);
		Assert.False (inicio.activeSelf);
	}

	[Fact]
	public void El_objeto_movil_avanza_tras_el_primer_toque () {
		var movil = Escena.Objeto ().AddComponent<Rigidbody2D> ();
		movil.gameObject.AddComponent<VelocidadObj> ();
		// y is set by hand to show that the object takes over only x once Correr starts the run.
		movil.velocity.y = 3f;
		Escena.Cuadro ();
		Assert.Equal (0f, movil.velocity.x);
		Correr ();
		Assert.Equal (new Vector2 (2, 3), movil.velocity);
	}
}
