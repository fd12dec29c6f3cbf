/*
 * Game-over panel. When shown, it fills the score, distance and crystal labels from the player's
 * current run. On restart it resets the player and opens the option screen ahead of the next run.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour
{
    public UILabel scoreLabel;
    public UILabel distanceLabel;
    public UILabel crystalLabel;

    void OnEnable()
    {
        crystalLabel.text = "Crystal : " + Player.self.attribute.CurCoin;
        // The cast truncates, so a distance of 12.9 shows as 12.
        distanceLabel.text = "Distance : " + (int)Player.self.attribute.CurDistance;
        scoreLabel.text = "Score : " + (int)Player.self.attribute.CurScore; 
    }

    void ClickRestart()
    {
        Player.self.Restart();
        PanelManager.me.failPanel.SetActiveRecursively(false);
        PanelManager.me.choosePanel.SetActiveRecursively(true);
    }
}
