/*
 * A ball entering this trigger freezes time, shows the tutorial and clears YA until the next
 * click.
 */
using UnityEngine;

public class PauseTutorial : MonoBehaviour
{
    public GameObject Tuto;

    public Control_2 control2;

    void OnTriggerEnter2D (Collider2D collider) {
        if (collider.tag == "Balon"){
            control2.YA = false;
            Time.timeScale = 0f;
            Tuto.SetActive(true);
        }
        
    }
}
