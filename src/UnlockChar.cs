/*
 * Keeps character unlock conditions in PlayerPrefs and judges them after each game. Whenever the
 * saved count differs from the array length, Awake stores each Unlock entry, split on dots, as
 * Unlock{i}_{j} and resets every state to NF; then, or else at once, RenewUnlock rebuilds the array
 * from the saved parts. CheckAll then reads each entry's trailing state and sets AF when its
 * condition is met.
 */
using UnityEngine;
using System.Collections.Generic;
public class UnlockChar : MonoBehaviour
{
    public TimberAchievement ach;
    public string[] Unlock;
    void Awake()
    {
        if (PlayerPrefs.GetInt("Unlock") != Unlock.Length)
        {
            if (Unlock.Length > 0)
            {
                for (int i = 0; i < Unlock.Length; i++)
                {
                    string[] str = Unlock[i].Split('.');
                    for (int j = 0; j < str.Length; j++)
                    {
                        PlayerPrefs.SetString("Unlock" + i + "_" + j, str[j]);
                    }
                    if (str.Length == 4)
                    {
                        // Four-part entries keep their fourth part as _Max, the length of the
                        // consecutive-round run that type 3 needs.
                        PlayerPrefs.SetInt("Unlock" + i + "_Max", int.Parse(PlayerPrefs.GetString("Unlock" + i + "_" + 3)));
                    }
                    //0 제목, 1 달성 타입, 2 달성목표, 3 부가적인 것(선택), 4state, ex)Character1.1.10.NF
                    PlayerPrefs.SetString("Unlock" + i + "_State", "NF");
                }
                // Changing the array length therefore wipes all saved unlock progress on the next
                // launch.
                PlayerPrefs.SetInt("Unlock", Unlock.Length);
                RenewUnlock();
            }
        }
        else
        {
            RenewUnlock();
        }
    }
    public void RenewUnlock()
    {
        for (int i = 0; i < Unlock.Length; i++)
        {
            string[] str = Unlock[i].Split('.');
            Unlock[i] = string.Empty;
            for (int j = 0; j < str.Length; j++)
            {
                Unlock[i] += PlayerPrefs.GetString("Unlock" + i + "_" + j) + '.';
            }
            // Drops the trailing dot and appends three spaces and the state; for example, parts
            // Character1, 1 and 10 with state NF give "Character1.1.10   NF".
            Unlock[i] = Unlock[i].Remove(Unlock[i].Length - 1);
            Unlock[i] += "   " + PlayerPrefs.GetString("Unlock" + i + "_State");
        }
    }
    public void CheckAll(int score)
    {
        for (int i = 0; i < Unlock.Length; i++)
        {
            // The last two characters are the state only after RenewUnlock has appended it.
            string str = Unlock[i].Substring(Unlock[i].Length - 2);
            if (str != "AF")
            {
                switch (PlayerPrefs.GetString("Unlock" + i + "_" + 1))
                {
                    case "1":
                        int total = PlayerPrefs.GetInt("TotalScore");
                        if (total >= int.Parse(PlayerPrefs.GetString("Unlock" + i + "_" + 2)))
                        {
                            PlayerPrefs.SetString("Unlock" + i + "_State", "AF");
                            RenewUnlock();
                        }
                        break;
                    case "2":
                        if (score >= int.Parse(PlayerPrefs.GetString("Unlock" + i + "_" + 2)))
                        {
                            PlayerPrefs.SetString("Unlock" + i + "_State", "AF");
                            RenewUnlock();
                        }
                        break;
                    // Example with _Max 3: qualifying rounds 5, 6 and 7 take part 3 from 2 to 1,
                    // then unlock the achievement named by part 0 on round 7; a gap, or a first
                    // qualifying round, resets part 3 to _Max - 1.
                    case "3":
                        if (score >= int.Parse(PlayerPrefs.GetString("Unlock" + i + "_" + 2)))
                        {
                            if (PlayerPrefs.GetInt("Round") == PlayerPrefs.GetInt("Unlock" + i + "_Round") + 1 || PlayerPrefs.GetInt("Unlock" + i + "_Max") == 1)
                            {
                                if (PlayerPrefs.GetString("Unlock" + i + "_" + 3) == "1")
                                {
                                    ach.UnlockAchievement(PlayerPrefs.GetString("Unlock" + i + "_" + 0), 1);
                                    PlayerPrefs.SetString("Unlock" + i + "_State", "AF");
                                }
                                else
                                {
                                    PlayerPrefs.SetString("Unlock" + i + "_" + 3, (int.Parse(PlayerPrefs.GetString("Unlock" + i + "_" + 3)) - 1).ToString());
                                }
                            }
                            else
                            {
                                PlayerPrefs.SetString("Unlock" + i + "_" + 3, (PlayerPrefs.GetInt("Unlock" + i + "_Max") - 1).ToString());
                            }
                            PlayerPrefs.SetInt("Unlock" + i + "_Round", PlayerPrefs.GetInt("Round"));
                        }
                        RenewUnlock();
                        break;
                    case "4":
                        if (PlayerPrefs.GetInt("Round") > int.Parse(PlayerPrefs.GetString("Unlock" + i + "_" + 2)))
                        {
                            PlayerPrefs.SetString("Unlock" + i + "_State", "AF");
                            RenewUnlock();
                        }
                        break;
                }
            }
        }
    }
    public string getLast(int type)
    {
        return Unlock[type].Substring(Unlock[type].Length - 2);
    }
    /// <summary>
    /// Maps an achievement type to its label; unknown types give null.
    /// </summary>
    public string getString(string type)
    {
        switch (type)
        {
            case "1":
                return "Total";
            case "2":
                return "Lv";
            case "3":
                return "Lv";
            case "4":
                return "Round";
        }
        return null;
    }
    /// <summary>
    /// Clears every saved key, including the sound settings and the achievement queue.
    /// </summary>
    public void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
