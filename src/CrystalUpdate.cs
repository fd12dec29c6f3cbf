/*
 * Refreshes the crystal balance label about every 0.1 seconds rather than every frame; the timer
 * starts at 0, so the first frame shows the balance at once.
 */
using UnityEngine;

public class CrystalUpdate : MonoBehaviour
{
    public UILabel crystalLabel;
    private float updateTime = 0;
    
	// Update is called once per frame
	void Update()
    {
        updateTime -= Time.deltaTime;
        if (updateTime < 0)
        {
            crystalLabel.text = "" + PersistValues.self.CryStal;
            updateTime = 0.1f;
        }
	}
}
