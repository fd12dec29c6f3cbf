/*
 * In-run display reached through the static self. It refreshes the coin and score labels every
 * fifth frame, forwards the speed buttons to the player, and runs three-second countdowns both for
 * resuming from pause and for reviving. Both countdowns measure real time, so they keep counting
 * while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;

public class RunningPanel : MonoBehaviour
{
    public static RunningPanel self;
    public UILabel coinLabel;
    public UILabel scoreLabel;
    public UILabel countDownLabel;
    private int curCoin;
    private int curScore;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        // Updating every fifth frame reduces label rebuilds; OnEnable fills the labels at once, so
        // they are not stale before the first refresh.
        if (Time.frameCount % 5 == 0)
        {
            coinLabel.text = "" + Player.self.attribute.CurCoin;
            scoreLabel.text = "" + (int)Player.self.attribute.CurScore;
        }
    }

    void OnEnable()
    {
        curScore = (int)Player.self.attribute.CurScore;
        curCoin = Player.self.attribute.CurCoin;
        coinLabel.text = "" + curCoin;
        scoreLabel.text = "" + curScore;
        countDownLabel.gameObject.active = false;
    }

    void SpeedUp()
    {
        Player.self.FastGameTime();
    }

    void SpeedDown()
    {
        Player.self.SlowGameTime();
    }

    void GamePause()
    {
    }

    public void Resume()
    {
        StartCoroutine(ExecuteResume());
    }

    IEnumerator ExecuteResume()
    {
        countDownLabel.gameObject.active = true;
        float time = Time.realtimeSinceStartup + 3;
        while(time - Time.realtimeSinceStartup >= 0)
        {
            // Adding 1 before truncating makes the label count 3, 2, 1: with 2.4 seconds left it
            // reads 3, and with 0.2 seconds left it reads 1.
            countDownLabel.text = "" + (int)((time - Time.realtimeSinceStartup) + 1) ;
            yield return 1;
        }
        countDownLabel.gameObject.active = false;
        // Game time only restarts after the countdown, which undoes the timeScale of 0 that the
        // pause panel set.
        Time.timeScale = 1;
    }

    public void Revive()
    {
        StartCoroutine(ExecuteRevive());
    }

    IEnumerator ExecuteRevive()
    {
        countDownLabel.gameObject.active = true;
        float time = Time.realtimeSinceStartup + 3;
        while (time - Time.realtimeSinceStartup >= 0)
        {
            countDownLabel.text = "" + (int)((time - Time.realtimeSinceStartup) + 1);
            yield return 1;
        }
        countDownLabel.gameObject.active = false;
        // The player only returns to normal after the countdown; this countdown leaves timeScale
        // unchanged.
        Player.self.m_playerState = PlayerState.normal;
    }
}
