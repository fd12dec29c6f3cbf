/*
 * Drives the runner: in the normal state each frame moves the body forward, adds that distance to
 * its PlayerAttribute and turns a finished one-finger touch into a jump or a lane change. The
 * magnet, invincible, acceleration and jump timers count down to zero in the same frame, while
 * other scripts start them through the activate and speed methods. Road end triggers it enters are
 * handed to MapManager. Dead either spends the revive and hands over to RunningPanel, or writes
 * the run into PersistValues and shows the fail panel; Restart returns to the Awake pose for a new
 * run.
 */
using UnityEngine;

/// <summary>
/// The runner. Awake sets self and a fresh attribute; while the state is normal it runs along its
/// forward, counts its timers down and reads one-finger swipes: up jumps, left and right change lane.
/// </summary>
public class Player : MonoBehaviour
{
    public static Player self;

    public PlayerAttribute attribute;
    public PlayerState m_playerState = PlayerState.idle;
    //起始路面
    public Transform startRoad;
    //角色模型，与CharacterIcon.index对应
    public GameObject[] models;
    //衣服：0为破损，1为完整
    public GameObject[] clothes;

    public float speed = 10f;
    public float accelerationSpeed = 20f;
    public float laneWidth = 2f;
    public float jumpTime = 0.8f;
    public float swipeLength = 20f;
    public float magnetTime = 5f;
    public float invincibleTime = 3f;
    public float accelerationTime = 3f;
    public int accelerationEnergy = 30;

    [HideInInspector]
    public float playTime;
    [HideInInspector]
    public float magnetLastTime;
    [HideInInspector]
    public float invincibleLastTime;
    [HideInInspector]
    public float accelerationLastTime;
    [HideInInspector]
    public bool doingJump;

    private float jumpLastTime;
    private int lane;
    private Vector3 startPosition;
    private Quaternion startRotation;
    private bool touching;
    private Vector2 touchStart;
    private Vector2 touchEnd;

    void Awake()
    {
        self = this;
        // This pose is what Restart returns to.
        startPosition = transform.position;
        startRotation = transform.rotation;
        attribute = new PlayerAttribute();
        attribute.ResetAttribute();
    }

    void Update()
    {
        // Frozen while game time stands still (pause and its countdown).
        if (m_playerState != PlayerState.normal || Time.timeScale == 0)
            return;

        // In a 1/30 s frame this is 10/30, about 0.33 m, or about 0.67 m while acceleration time
        // remains. The distance counts the same step.
        float step = (accelerationLastTime > 0 ? accelerationSpeed : speed) * Time.deltaTime;
        transform.position += transform.forward * step;
        attribute.CurDistance += step;
        playTime += Time.deltaTime;
        attribute.UpdateAttribute();

        // Timers stop at zero. A jump of 0.8 s lasts 24 frames of 1/30 s.
        magnetLastTime = Mathf.Max(0, magnetLastTime - Time.deltaTime);
        invincibleLastTime = Mathf.Max(0, invincibleLastTime - Time.deltaTime);
        accelerationLastTime = Mathf.Max(0, accelerationLastTime - Time.deltaTime);
        jumpLastTime = Mathf.Max(0, jumpLastTime - Time.deltaTime);
        doingJump = jumpLastTime > 0;

        switch (ReadGesture())
        {
            case Gesture.up:
                // A new jump starts only once the last one is over. Down and click gestures change
                // nothing here.
                if (!doingJump)
                {
                    jumpLastTime = jumpTime;
                    doingJump = true;
                }
                break;
            case Gesture.left:
                ChangeLane(-1);
                break;
            case Gesture.right:
                ChangeLane(1);
                break;
        }
    }

    /// <summary>
    /// A swipe is read when its one finger lifts: the longer axis of the move gives the direction,
    /// a short move is a click.
    /// </summary>
    Gesture ReadGesture()
    {
        if (Input.touchCount == 1)
        {
            // touching carries over between frames: the first frame with one finger records the
            // start, and each frame records the latest point.
            if (!touching)
            {
                touching = true;
                touchStart = Input.touches[0].position;
            }
            touchEnd = Input.touches[0].position;
            return Gesture.none;
        }
        if (!touching)
            return Gesture.none;

        touching = false;
        float dx = touchEnd.x - touchStart.x;
        float dy = touchEnd.y - touchStart.y;
        // A move under 20 px on both axes is a click. Otherwise the longer axis wins, so 30 right
        // and 25 up reads as right.
        if (Mathf.Abs(dx) < swipeLength && Mathf.Abs(dy) < swipeLength)
            return Gesture.click;
        if (Mathf.Abs(dx) > Mathf.Abs(dy))
            return dx > 0 ? Gesture.right : Gesture.left;
        return dy > 0 ? Gesture.up : Gesture.down;
    }

    /// <summary>
    /// Three lanes: -1, 0 and 1.
    /// </summary>
    void ChangeLane(int step)
    {
        // From lane 1, a step of 1 would give 2 and is refused. An accepted step shifts the body
        // sideways by one laneWidth.
        if (Mathf.Abs(lane + step) > 1)
            return;
        lane += step;
        transform.position += transform.right * (step * laneWidth);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<RoadTriggerUtil>() != null)
        {
            MapManager.self.TriggerEnd(other.gameObject);
        }
    }

    public void activeMagnetMode()
    {
        // Base 5 s plus a bonus from the table at the level of upgrade 20002, the Magnet row.
        magnetLastTime = magnetTime + UpgradeItem.magnetLastTime[UpgradeItem.GetLevelById("20002")];
    }

    public void activeInvincibleMode()
    {
        invincibleLastTime = invincibleTime + UpgradeItem.invincibleLastTime[UpgradeItem.GetLevelById("20003")];
    }

    public void FastGameTime()
    {
        // This needs 30 energy; with less, nothing changes.
        if (attribute.Energy < accelerationEnergy)
            return;
        attribute.Energy -= accelerationEnergy;
        accelerationLastTime = accelerationTime;
    }

    public void SlowGameTime()
    {
        accelerationLastTime = 0;
    }

    public void OnHurt()
    {
        attribute.Armor--;
    }

    public void ChangeClothes(int index)
    {
        for (int i = 0; i < clothes.Length; ++i)
        {
            clothes[i].SetActiveRecursively(i == index);
        }
    }

    public void SetModel(int index)
    {
        for (int i = 0; i < models.Length; ++i)
        {
            models[i].SetActiveRecursively(i == index);
        }
    }

    /// <summary>
    /// A hit with the revive chosen spends it and stops the player until RunningPanel's countdown
    /// ends; any other death stores the run and shows the fail panel.
    /// </summary>
    public void Dead(bool hit)
    {
        if (hit && attribute.Revivable)
        {
            attribute.Revivable = false;
            m_playerState = PlayerState.idle;
            RunningPanel.self.Revive();
            return;
        }

        m_playerState = PlayerState.dead;
        PersistValues values = PersistValues.self;
        int score = (int)attribute.CurScore;
        int coin = attribute.CurCoin;
        int distance = (int)attribute.CurDistance;
        // Records only rise: a score of 1200 against a best of 1000 becomes the new best. Totals,
        // play time and crystals always add the run's amounts.
        if (score > values.MaxScore)
            values.MaxScore = score;
        if (coin > values.MaxCoin)
            values.MaxCoin = coin;
        if (distance > values.MaxDistance)
            values.MaxDistance = distance;
        values.TotalCoin += coin;
        values.TotalDistance += distance;
        values.PlayTime += (int)playTime;
        values.CryStal += coin;

        PanelManager.me.ReportHighScore(values.MaxScore);
        PanelManager.me.ReportRichList(values.CryStal);
        PanelManager.me.ShowFail();
    }

    /// <summary>
    /// Back to the start before a new run.
    /// </summary>
    public void Restart()
    {
        m_playerState = PlayerState.idle;
        transform.position = startPosition;
        transform.rotation = startRotation;
        lane = 0;
        playTime = 0;
        magnetLastTime = 0;
        invincibleLastTime = 0;
        accelerationLastTime = 0;
        jumpLastTime = 0;
        doingJump = false;
        attribute.ResetAttribute();
        // Game time is restored to 1, in case a pause left it at zero.
        Time.timeScale = 1;
        startRoad.gameObject.SetActiveRecursively(true);
    }
}
