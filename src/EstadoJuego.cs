/*
 * Keeps one persistent game-state object across scenes. The first instance becomes the static
 * estadoJuego and activates the Google Play Games platform. Any later copy destroys itself. Start
 * loads the saved best score and then authenticates, ignoring the result. Guardar writes the
 * static instance's score back to PlayerPrefs.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class EstadoJuego : MonoBehaviour
{
	public int puntuacionMaxima;
	public static EstadoJuego estadoJuego;
	
	void Awake() {
		if (estadoJuego == null) {
			estadoJuego = this;
			DontDestroyOnLoad (gameObject);

			PlayGamesPlatform.Activate ();
		} else if (estadoJuego != this) {
			Destroy(gameObject);
		}
	}
	// Start is called before the first frame update
	void Start()
    {
        Cargar();
		((PlayGamesPlatform)Social.Active).Authenticate (success => {
			return;
		}, true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	public void Guardar() {
		PlayerPrefs.SetInt ("puntuacionMaxima", estadoJuego.puntuacionMaxima);
	}

	private void Cargar () {
		// Gives 0 when no best score has been saved yet.
		puntuacionMaxima = PlayerPrefs.GetInt ("puntuacionMaxima", 0);
	}
}
