/*
 * Plays this object's AudioSource while a Player-tagged collider is inside its trigger, stopping
 * it on exit.
 */
using UnityEngine;

public class BossFightInRange : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
           GetComponent<AudioSource>().Stop();
        }
    }
}
