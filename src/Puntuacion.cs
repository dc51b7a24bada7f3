/*
 * Holds the score as one public number that other scripts set and read.
 */
using UnityEngine;

public class Puntuacion : MonoBehaviour {
	public int puntuacion;
}
