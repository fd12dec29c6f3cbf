/*
 * Pickup that adds amount coins to the player on trigger contact, plays the crystal sound, then
 * hides itself.
 */
using UnityEngine;

public class Item01Trigger : MonoBehaviour {
    public int amount = 1;

    private AudioSource coinSound;

    void Awake() {
        coinSound = GameObject.Find("/Music/eat_crystal").GetComponent<AudioSource>();
    }

    // Update is called once per frame
	void Update () {
        // Checked each frame; a dead player makes the pickup disappear.
        if (Player.self.m_playerState == PlayerState.dead) {
            gameObject.SetActiveRecursively(false);
        }
	}

    void OnTriggerEnter() {
        Player.self.attribute.CurCoin += amount;
        coinSound.Play();
        gameObject.SetActiveRecursively(false);
    }
}
