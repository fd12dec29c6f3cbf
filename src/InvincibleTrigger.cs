/*
 * Any trigger contact turns on the player's invincible mode, plays the skill sound and hides this
 * pickup.
 */
using UnityEngine;

public class InvincibleTrigger : MonoBehaviour {

    private AudioSource skillAudio;

    void Awake() {
        skillAudio = GameObject.Find("Music/trigger skill").GetComponent<AudioSource>();
    }

    void OnTriggerEnter() {
        Player.self.activeInvincibleMode();
        skillAudio.Play();
        gameObject.SetActiveRecursively(false);   
    }
}
