/*
 * Runs once when the end scene starts: it hides the four win panels, reads each level's stored
 * score, and for every level whose levelNcheck flag is 1 posts all four scores to
 * LeaderBoardAchievementManager. A level's win panel is shown and its reward pref is set when no
 * best is stored yet or the new score is strictly lower than the stored best, which it then
 * replaces, so lower scores count as better.
 */
using System;
using UnityEngine;

[Serializable]
public class scoringatend : MonoBehaviour
{
    /// <summary>
    /// Level scores as stored floats, compared against the saved bests.
    /// </summary>
    public float temp1;

    public float temp2;

    public float temp3;

    public float temp4;

    /// <summary>
    /// Added to 500 to form the reward written to the scoremoneylvlN prefs.
    /// </summary>
    public int bonus;

    /// <summary>
    /// Scores scaled by 1000 and truncated for posting, so 58.2345 becomes 58234.
    /// </summary>
    public long t1lng;

    public long t2lng;

    public long t3lng;

    public long t4lng;

    public GameObject win1panel;

    public GameObject win2panel;

    public GameObject win3panel;

    public GameObject win4panel;

    public virtual void Start()
    {
        win1panel.SetActive(false);
        win2panel.SetActive(false);
        win3panel.SetActive(false);
        win4panel.SetActive(false);
        temp1 = PlayerPrefs.GetFloat("level1score");
        temp2 = PlayerPrefs.GetFloat("level2score");
        temp3 = PlayerPrefs.GetFloat("level3score");
        temp4 = PlayerPrefs.GetFloat("level4score");
        t1lng = (long)(PlayerPrefs.GetFloat("level1score") * 1000);
        t2lng = (long)(PlayerPrefs.GetFloat("level2score") * 1000);
        t3lng = (long)(PlayerPrefs.GetFloat("level3score") * 1000);
        t4lng = (long)(PlayerPrefs.GetFloat("level4score") * 1000);
        print("finshLineValuInEndScene" + temp1);
        if (PlayerPrefs.GetInt("level1check") == 1)
        {
            // Every flag set to 1 posts the full set of four scores again, so more than one set
            // flag means repeated posts.
            LeaderBoardAchievementManager.Instance.PostScore(t1lng, t2lng, t3lng, t4lng);
            print("hey its level1 end");

            // A stored best of 0 is read as no best yet, which is also what a missing key returns,
            // so a real score of exactly 0 would count as a first run.
            if (PlayerPrefs.GetFloat("temp11") == 0)
            {
                // The reward pref is overwritten, not added to: with a bonus of 0 it becomes 500.
                PlayerPrefs.SetInt("scoremoneylvl1", bonus + 500);
                win1panel.SetActive(true);
                PlayerPrefs.SetFloat("temp11", temp1);
                print("youareawarded500");
                print("greatjobfirsttime");
            }
            else if (!(temp1 >= PlayerPrefs.GetFloat("temp11")))
            {
                // Reached only on a strictly lower score: a stored best of 62.5 and a new 58.2
                // shows the panel, while an equal 62.5 shows nothing and leaves the prefs
                // unchanged.
                win1panel.SetActive(true);
                print("greatjob");
                PlayerPrefs.SetInt("scoremoneylvl1", bonus + 500);
                print("youareawarded500");
                PlayerPrefs.SetFloat("temp11", temp1);
                PlayerPrefs.Save();
            }
        }

        // Levels 2 to 4 repeat the same steps, each with its own keys and panel.
        if (PlayerPrefs.GetInt("level2check") == 1)
        {
            LeaderBoardAchievementManager.Instance.PostScore(t1lng, t2lng, t3lng, t4lng);
            print("hey its level2 end");
            if (PlayerPrefs.GetFloat("temp21") == 0)
            {
                PlayerPrefs.SetInt("scoremoneylvl2", bonus + 500);
                win2panel.SetActive(true);
                PlayerPrefs.SetFloat("temp21", temp2);
                print("greatjobfirsttime");
            }
            else if (!(temp2 >= PlayerPrefs.GetFloat("temp21")))
            {
                PlayerPrefs.SetInt("scoremoneylvl2", bonus + 500);
                win2panel.SetActive(true);
                print("greatjob");
                PlayerPrefs.SetFloat("temp21", temp2);
                PlayerPrefs.Save();
            }
        }

        if (PlayerPrefs.GetInt("level3check") == 1)
        {
            LeaderBoardAchievementManager.Instance.PostScore(t1lng, t2lng, t3lng, t4lng);
            print("hey its level3 end");
            if (PlayerPrefs.GetFloat("temp31") == 0)
            {
                PlayerPrefs.SetInt("scoremoneylvl3", bonus + 500);
                win3panel.SetActive(true);
                PlayerPrefs.SetFloat("temp31", temp3);
                print("greatjobfirsttime");
            }
            else if (!(temp3 >= PlayerPrefs.GetFloat("temp31")))
            {
                PlayerPrefs.SetInt("scoremoneylvl3", bonus + 500);
                win3panel.SetActive(true);
                print("greatjob");
                PlayerPrefs.SetFloat("temp31", temp3);
                PlayerPrefs.Save();
            }
        }

        if (PlayerPrefs.GetInt("level4check") == 1)
        {
            LeaderBoardAchievementManager.Instance.PostScore(t1lng, t2lng, t3lng, t4lng);
            print("hey its level4 end");
            if (PlayerPrefs.GetFloat("temp41") == 0)
            {
                PlayerPrefs.SetInt("scoremoneylvl4", bonus + 500);
                win4panel.SetActive(true);
                PlayerPrefs.SetFloat("temp41", temp4);
                print("greatjobfirsttime");
            }
            else if (!(temp4 >= PlayerPrefs.GetFloat("temp41")))
            {
                PlayerPrefs.SetInt("scoremoneylvl4", bonus + 500);
                win4panel.SetActive(true);
                print("greatjob");
                PlayerPrefs.SetFloat("temp41", temp4);
                PlayerPrefs.Save();
            }
        }
    }

    public virtual void Update()
    {
    }
}
