/*
 * Pause screen. Whenever it is enabled, it shows the current run's crystals, distance and score
 * and freezes game time by setting Time.timeScale to 0. ClickMenu restarts the player and returns
 * to the main panel.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{
    public UILabel scoreLabel;
    public UILabel distanceLabel;
    public UILabel crystalLabel;

    void OnEnable()
    {
        crystalLabel.text = "Crystal : " + Player.self.attribute.CurCoin;
        distanceLabel.text = "MEter : " + (int)Player.self.attribute.CurDistance;
        scoreLabel.text = "Score : " + (int) Player.self.attribute.CurScore;
        Time.timeScale = 0;
    }

    void ClickMenu()
    {
        Player.self.Restart();
        PanelManager.me.pausePanel.SetActiveRecursively(false);
        PanelManager.me.mainPanel.SetActiveRecursively(true);
    }
}
