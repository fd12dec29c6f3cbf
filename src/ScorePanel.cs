/*
 * Statistics page. Each time it is enabled, it copies the stored best score, best coins, best
 * distance, total coins, total distance and play time from PersistValues into labels without any
 * formatting.
 */
using UnityEngine;

public class ScorePanel : MonoBehaviour
{
    public UILabel maxScoreLabel;
    public UILabel maxCoinLabel;
    public UILabel maxDistanceLabel;
    public UILabel totalCoinLabel;
    public UILabel totalDistanceLabel;
    public UILabel totalPlayTime;

    void OnEnable()
    {
        maxScoreLabel.text = "" + PersistValues.self.MaxScore;
        maxCoinLabel.text = "" + PersistValues.self.MaxCoin;
        maxDistanceLabel.text = "" + PersistValues.self.MaxDistance;
        totalCoinLabel.text = "" + PersistValues.self.TotalCoin;
        totalDistanceLabel.text = "" + PersistValues.self.TotalDistance;
        totalPlayTime.text = "" + PersistValues.self.PlayTime;
    }
}
