/*
 * Handlers for an exit dialog. Confirm and BackMain both close the dialog, restart the player and
 * return to the main panel. Confirm also calls destroy on Adunion4Unity.Instance and quits the
 * application.
 */
using UnityEngine;

public class DialogExit : MonoBehaviour
{
    void Cancel()
    {
        gameObject.SetActiveRecursively(false);
    }

    void Confirm()
    {
        gameObject.SetActiveRecursively(false);
        Player.self.Restart();
        PanelManager.me.failPanel.SetActiveRecursively(false);
        PanelManager.me.pausePanel.SetActiveRecursively(false);
        PanelManager.me.mainPanel.SetActiveRecursively(true);
        Adunion4Unity.Instance.destroy();
        Application.Quit();
    }

    void BackMain()
    {
        gameObject.SetActiveRecursively(false);
        Player.self.Restart();
        PanelManager.me.failPanel.SetActiveRecursively(false);
        PanelManager.me.pausePanel.SetActiveRecursively(false);
        PanelManager.me.mainPanel.SetActiveRecursively(true);
    }
}
