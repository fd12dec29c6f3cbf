/*
 * Runs a treasure chest screen. While the open button is shown, a random preview item is swapped
 * in every second. Opening plays the chest animation, picks a reward by weighted chance from
 * contents, scales the reward up, grants it and resets the panel. objs and contents are expected
 * to line up by position, because the index drawn from contents selects the object in objs. The
 * chest animation is frozen by setting its speed to 0 and played by setting its speed to 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChestPanel : MonoBehaviour
{
    public GameObject button;
    public GameObject glowObj;
    public List<GameObject> objs;
    public List<ChestItem> contents;
    public string aniName;
    AudioSource openChestSound;

    /// <summary>
    /// Index into objs of the preview shown now; OpenChest hides this object before the reward
    /// appears.
    /// </summary>
    private int showIdx = 0;
    /// <summary>
    /// Seconds left before the next preview swap; it starts at 0, so the first Update swaps
    /// straight away.
    /// </summary>
    private float showTime = 0;

    void Awake()
    {
        openChestSound = GameObject.Find("Music/UI_box_open").GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        // Speed 0 followed by Play holds the clip on its first frame, so the chest looks closed
        // until ExecuteOpenChest sets the speed to 1.
        animation[aniName].speed = 0;
        animation.Play(aniName);
        glowObj.SetActiveRecursively(false);
        for (int i = 0; i < objs.Count; ++i)
        {
            objs[i].SetActiveRecursively(false);
        }
    }

    void Update()
    {
        // Previews only cycle while the open button is active, so they stop once OpenChest hides
        // it.
        if (!button.active)
            return;

        showTime -= Time.deltaTime;
        if(showTime < 0)
        {
            objs[showIdx].SetActiveRecursively(false);
            showIdx = Random.Range(0, objs.Count);
            objs[showIdx].transform.localPosition = Vector3.zero;
            objs[showIdx].SetActiveRecursively(true);

            showTime = 1f;
        }
    }

    public void OpenChest()
    {
        button.SetActiveRecursively(false);
        objs[showIdx].SetActiveRecursively(false);
        StartCoroutine(ExecuteOpenChest());
    }

    IEnumerator ExecuteOpenChest()
    {
        animation[aniName].speed = 1f;
        yield return new WaitForSeconds(0.5f);
        glowObj.SetActiveRecursively(true);
        openChestSound.Play();
        // Weighted pick: for weights 10, 30 and 60 the total is 100. A roll of 35 fails 35<10 and
        // drops to 25, then passes 25<30, which gives index 1. If no entry matches, rewardIdx
        // stays 0.
        int totalProbabilities = 0;
        for(int i = 0; i < contents.Count; ++i)
        {
            totalProbabilities += contents[i].probability;
        }

        float probability = Random.Range(0f, totalProbabilities);
        int rewardIdx = 0;
        for (int i = 0; i < contents.Count; ++i)
        {
            if (probability < contents[i].probability)
            {
                rewardIdx = i;
                break;
            }
            probability -= contents[i].probability;
        }

        // The reward is placed one unit along -Z from the chest.
        objs[rewardIdx].transform.position = transform.position - Vector3.forward;
        objs[rewardIdx].SetActiveRecursively(true);
        Vector3 scale = objs[rewardIdx].transform.localScale;
        TweenScale.Begin(objs[rewardIdx], 1f, scale * 3).method = UITweener.Method.EaseInOut;
        // This wait covers the 1-second scale tween before the reward is granted and the object is
        // returned to its original scale.
        yield return new WaitForSeconds(1.5f);
        objs[rewardIdx].GetComponent<ChestContent>().Reward();
        objs[rewardIdx].SetActiveRecursively(false);
        objs[rewardIdx].transform.localScale = scale;

        // Stop, then speed 0, then Play returns the clip to its closed first frame for the next
        // opening.
        animation.Stop(aniName);
        animation[aniName].speed = 0;
        animation.Play(aniName);
        button.SetActiveRecursively(true);
        glowObj.SetActiveRecursively(false);
    }

    /// <summary>
    /// Editor context-menu action that bubble-sorts objs by name in place using string.CompareTo.
    /// It leaves contents unchanged, so any pairing by index has to be kept by hand.
    /// </summary>
    [ContextMenu("sort")]
    void sort()
    {
        if (objs == null || objs.Count <= 0)
            return;

        for (int i = 0; i < objs.Count; ++i)
        {
            for (int j = 0; j < objs.Count - 1; ++j)
            {
                if (objs[j].name.CompareTo(objs[j + 1].name) > 0)
                {
                    GameObject tempObj = objs[j];
                    objs[j] = objs[j + 1];
                    objs[j + 1] = tempObj;
                }
            }
        }
    }

}
