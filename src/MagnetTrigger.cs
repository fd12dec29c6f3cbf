/*
 * Any trigger contact turns on the player's magnet mode, plays the skill sound and hides this
 * pickup.
 */
using UnityEngine;

public class MagnetTrigger : MonoBehaviour {

    private AudioSource skillAudio;

    void Awake() {
        skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
    }

    void OnTriggerEnter() {
        Player.self.activeMagnetMode();
        skillAudio.Play();
        gameObject.SetActiveRecursively(false);   
    }
}
