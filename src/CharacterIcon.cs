/*
 * Shows a character icon in full color and clickable when its id is unlocked, otherwise the grey
 * sprite with clicks disabled; a click moves the selection marker here and sets the player model
 * to index.
 */
using UnityEngine;

public class CharacterIcon : MonoBehaviour {
    public int index;
    public string id;
    public string spriteName;

    public Transform chooseIcon;
	// Use this for initialization
	void OnEnable () {
        if (CharacterItem.GetUnlockedById(id) == 1)
        {
            this.GetComponent<UISprite>().spriteName = spriteName;
            this.collider.enabled = true;
        }
        else {
            this.GetComponent<UISprite>().spriteName = spriteName+"grey";
            this.collider.enabled = false;
        }
	}

    void OnClick()
    {
        chooseIcon.position = this.transform.position;
        Player.self.SetModel(index);
    }

}
