/*
 * Grants one-time achievements and tracks progress toward counted ones, storing each achievement's
 * completion flag in PlayerPrefs under "mission" followed by its index. Callers pass an index to
 * one of two static overloads of achevement. The one-argument form handles events and counters
 * this class reads itself, and the two-argument form compares a value supplied by the caller
 * against thresholds. Every grant sets its flag to 1, pushes the index to UIAchievement's list and
 * passes the gold amount parsed from Gameinfo's achievement_gold entry to SaveMoney.
 * LoadAchevementSucess copies stored flags and some progress texts back into Gameinfo's arrays,
 * ResetAchevementDate clears the in-memory counter behind index 9, and DeleteAchevmentDate removes
 * the stored flags.
 */
using UnityEngine;

public class SwitchAchevement : MonoBehaviour {

    /// <summary>
    /// Call counter for achievement 9, kept only in memory and never written to PlayerPrefs. It
    /// starts at 0 each time the app starts and after ResetAchevementDate, so the 100 calls needed
    /// must happen without a restart or reset in between.
    /// </summary>
    private static int golds = 0;
    private static float mission17time;


    /// <summary>
    /// Handles achievements whose condition this class checks for itself. An index with no case
    /// here does nothing. Each case first reads its flag, and GetInt returns 0 for a key that was
    /// never set, so 0 means not yet granted and a second grant is blocked.
    /// </summary>
    public static void achevement(int num)
    {
        switch (num)
        {
            case 0:
                if (PlayerPrefs.GetInt("mission0") == 0)
                {
                    PlayerPrefs.SetInt("mission0", 1);
                    // Among the one-argument cases, only 0, 1 and 2 also mark achievement_IsSucces
                    // in memory. The other cases update only PlayerPrefs, and the array reflects
                    // them after the next LoadAchevementSucess.
                    Gameinfo.m_gameinfo.achievement_IsSucces[0] = 1;
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    // The reward is parsed from a string on each grant, so a non-numeric
                    // achievement_gold entry makes int.Parse throw after the flag has already been
                    // saved.
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                else
                {
                    return;
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("mission1") == 0)
                {
                    PlayerPrefs.SetInt("mission1", 1);
                    Gameinfo.m_gameinfo.achievement_IsSucces[1] = 1;
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                else
                {
                    return;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("mission2") == 0)
                {
                    PlayerPrefs.SetInt("mission2", 1);
                    Gameinfo.m_gameinfo.achievement_IsSucces[2] = 1;
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                else
                {
                    return;
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("mission3") == 0)
                {
                    // Each call adds one to a persistent counter whose PlayerPrefs key is the text
                    // itself. With 9 stored, a becomes 10 and the achievement is granted. The text
                    // then reads "for safety [10/10]".
                    int a = PlayerPrefs.GetInt("Use the  shields 10 times");
                    a++;

                    // The counter is written back only in the else branch, so on the granting call
                    // the stored count stays at 9. From then on the flag keeps this block from
                    // running.
                    if (a == 10)
                    {
                        PlayerPrefs.SetInt("mission3", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(num);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Use the  shields 10 times", a);
                    }
                    Gameinfo.m_gameinfo.achievement_title[3] = "for safety [" + a + "/10]";
                    PlayerPrefs.SetString("mission3text", "for safety [" + a + "/10]");

                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("mission4") == 0)
                {
                    // The count comes from Gameinfo's Load_joynum(1) rather than from a counter
                    // kept here. The grant happens only on a call where that count equals 50
                    // exactly, and the progress text is refreshed on every call until then.
                    int a = Gameinfo.m_gameinfo.Load_joynum(1);
                    if (a == 50)
                    {
                        PlayerPrefs.SetInt("mission4", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(num);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                    }
                    Gameinfo.m_gameinfo.achievement_title[4] = "Sleep without any anxiety [" + a + "/50]";
                    PlayerPrefs.SetString("mission4text", "Sleep without any anxiety [" + a + "/50]");
                }

                break;
            case 5:
                if (PlayerPrefs.GetInt("mission5") == 0)
                {
                    int a = PlayerPrefs.GetInt("Use the fog lamps 5 times");
                    a++;

                    if (a == 5)
                    {
                        PlayerPrefs.SetInt("mission5", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(num);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                    }
                    PlayerPrefs.SetInt("Use the fog lamps 5 times", a);
                    Gameinfo.m_gameinfo.achievement_title[5] = "I can see it[" + a + "/5]";
                    PlayerPrefs.SetString("mission5text", "I can see it[" + a + "/5]");
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("mission6") == 0)
                {
                    // Same pattern as case 4, using Load_joynum(0) and an exact match on 20.
                    int a = Gameinfo.m_gameinfo.Load_joynum(0);
                    if (a == 20)
                    {
                        PlayerPrefs.SetInt("mission6", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(num);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                    }
                    Gameinfo.m_gameinfo.achievement_title[6] = "see anything[" + a + "/20]";
                    PlayerPrefs.SetString("mission6text", "see anything[" + a + "/20]");
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("mission7") == 0)
                {
                    PlayerPrefs.SetInt("mission7", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("mission8") == 0)
                {
                    PlayerPrefs.SetInt("mission8", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("mission9") == 0)
                {
                   
                    // Counts calls only while the flag is 0, so the 100th call since the last
                    // reset grants the achievement.
                    golds++;
                    if (golds == 100)
                    {
                        PlayerPrefs.SetInt("mission9", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(num);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                    }
                }

                break;
            case 10:
                if (PlayerPrefs.GetInt("mission10") == 0)
                {
                    PlayerPrefs.SetInt("mission10", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("mission11") == 0)
                {
                    PlayerPrefs.SetInt("mission11", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("mission12") == 0)
                {
                    PlayerPrefs.SetInt("mission12", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 13:
                if (PlayerPrefs.GetInt("mission13") == 0)
                {
                    PlayerPrefs.SetInt("mission13", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 19:
                if (PlayerPrefs.GetInt("mission19") == 0)
                {
                    PlayerPrefs.SetInt("mission19", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 20:
                if (PlayerPrefs.GetInt("mission20") == 0)
                {
                    PlayerPrefs.SetInt("mission20", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 24:
            case 25:
                // Indexes 24 and 25 share one distance check, and the if/else chain grants at most
                // one of them per call. With m = 150000 and neither granted, the first call grants
                // 24. A later call finds 24 set and moves on to 25, which fails, so it refreshes
                // the progress text.
                int m = Gameinfo.m_gameinfo.LoadMaxDistance();
                if (PlayerPrefs.GetInt("mission24") == 0 && m >= 100000)
                {
                    PlayerPrefs.SetInt("mission24", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(24);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[24]));
                }
                else if (PlayerPrefs.GetInt("mission25") == 0 && m > 10000000)
                {
                    PlayerPrefs.SetInt("mission25", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(25);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[25]));
                }
                else
                {
                    // The progress text is refreshed only on calls that grant nothing. For
                    // example, with m = 2500 the text reads "oh,boy![2500/10000000]".
                    Gameinfo.m_gameinfo.achievement_title[25] = "oh,boy![" + m + "/10000000]";
                    PlayerPrefs.SetString("mission25text", "oh,boy![" + m + "/10000000]");
                    break;
                }
                break;
            case 28:
                if (PlayerPrefs.GetInt("mission28") == 0)
                {
                    PlayerPrefs.SetInt("mission28", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(num);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));
                }
                break;
            case 29:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
                // Any index from 29 to 34 runs all six checks, and each one is independent, so a
                // single call can grant several. LoadBuycar(6) maps to 29, LoadBuycar(5) to 30,
                // and so on down to LoadBuycar(1) for 34. Each grant happens only when LoadBuycar
                // returns 1 for that index.
                if (PlayerPrefs.GetInt("mission29") == 0)
                {

                    int a = Gameinfo.m_gameinfo.LoadBuycar(6);
                    if (a == 1)
                    {
                        PlayerPrefs.SetInt("mission29", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(29);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[29]));
                    }

                }
                if (PlayerPrefs.GetInt("mission30") == 0)
                {
                    int a = Gameinfo.m_gameinfo.LoadBuycar(5);
                    if (a == 1)
                    {
                        PlayerPrefs.SetInt("mission30", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(30);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[30]));
                    }

                }
                if (PlayerPrefs.GetInt("mission31") == 0)
                {
                    int a = Gameinfo.m_gameinfo.LoadBuycar(4);
                    if (a == 1)
                    {
                        PlayerPrefs.SetInt("mission31", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(31);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[31]));
                    }

                }
                if (PlayerPrefs.GetInt("mission32") == 0)
                {
                    int a = Gameinfo.m_gameinfo.LoadBuycar(3);
                    if (a == 1)
                    {
                        PlayerPrefs.SetInt("mission32", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(32);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[32]));
                    }

                }
                if (PlayerPrefs.GetInt("mission33") == 0)
                {
                    int a = Gameinfo.m_gameinfo.LoadBuycar(2);
                    if (a == 1)
                    {
                        PlayerPrefs.SetInt("mission33", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(33);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[33]));
                    }

                }
                if (PlayerPrefs.GetInt("mission34") == 0)
                {
                    int a = Gameinfo.m_gameinfo.LoadBuycar(1);
                    if (a == 1)
                    {
                        PlayerPrefs.SetInt("mission34", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(34);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[34]));
                    }

                }
                break;
            case 35:
                if (PlayerPrefs.GetInt("mission35") == 0)
                {
                    // The loop passes b, not i, to LoadBuycar. b starts at 0 and advances only
                    // when the current index returns 1, so the loop walks indexes 0, 1, 2 and so
                    // on, and it re-queries the same index once one returns something else. For
                    // example, if 0 and 1 return 1 and 2 does not, b ends at 2. Reaching 7 needs
                    // indexes 0 through 6 all to return 1.
                    int b = 0;
                    for (int i = 1; i <= 7; i++)
                    {
                        if (Gameinfo.m_gameinfo.LoadBuycar(b) == 1)
                        {
                            b++;
                        }
                    }
                    if (b == 7)
                    {
                        PlayerPrefs.SetInt("mission35", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(num);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[num]));

                    }
                }
                break;
            case 36:
            case 37:
                // Because of the else-if, 37 is tested only when 36 is already granted or the
                // money is 5000 or less. Any amount above 10000 also clears the first test, so 37
                // is granted on a later call than 36.
                if (PlayerPrefs.GetInt("mission36") == 0 && Gameinfo.m_gameinfo.LoadMoney() > 5000)
                {
                    PlayerPrefs.SetInt("mission36", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(36);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[36]));
                }
                else if (PlayerPrefs.GetInt("mission37") == 0 && Gameinfo.m_gameinfo.LoadMoney() > 10000)
                {
                    PlayerPrefs.SetInt("mission37", 1);
                    UIAchievement._UIAchievement.pushAchievementToList(37);
                    Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[37]));
                }
                break;
            case 38:
            case 39:
                // Unlike cases 36 and 37, the chain here branches on the flag and not on the
                // amount, so 39 is tested only once 38 is set. With 200000 spent and neither
                // granted, one call grants 38 and the next call grants 39.
                if (PlayerPrefs.GetInt("mission38") == 0)
                {
                   
                    if (Gameinfo.m_gameinfo.LoadExpenseMoneny() > 5000)
                    {
                        PlayerPrefs.SetInt("mission38", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(38);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[38]));
                    }
                }
                else if (PlayerPrefs.GetInt("mission39") == 0)
                {
                    if (Gameinfo.m_gameinfo.LoadExpenseMoneny() > 100000)
                    {
                        PlayerPrefs.SetInt("mission39", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(39);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[39]));
                    }
                }
                break;

        }
    }


    /// <summary>
    /// A call that passes only num binds to the one-argument overload, which has no cases for these
    /// indexes. To reach this method, callers must pass value explicitly.
    /// </summary>
    public static void achevement(int num, float value = 0)
    {
        switch (num)
        {
            case 14:
            case 15:
            case 16:
                // Only the lowest tier not yet granted is compared with value. With value = 60000
                // and nothing granted, one call grants 14 only, and 15 and 16 need two more
                // qualifying calls. Once all three are granted, each call only logs.
                if (PlayerPrefs.GetInt("mission14") == 0)
                {
                    if (value >= 5000f)
                    {
                        PlayerPrefs.SetInt("mission14", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(14);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[14]));
                    }
                }
                else if (PlayerPrefs.GetInt("mission15") == 0)
                {
                    if (value >= 10000f)
                    {
                        PlayerPrefs.SetInt("mission15", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(15);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[15]));
                    }
                }else if (PlayerPrefs.GetInt("mission16") == 0)
                {
                    if (value >= 50000f)
                    {
                        PlayerPrefs.SetInt("mission16", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(16);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[16]));
                    }
                }
                else
                {
                    Debug.Log("ALL Complete");
                }
                break;
            case 17:
            case 18:
                // Same tiered chain, with strict thresholds: value must exceed 10 for 17 and
                // exceed 30 for 18.
                if (PlayerPrefs.GetInt("mission17") == 0)
                {
                    if (value > 10)
                    {
                        PlayerPrefs.SetInt("mission17", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(17);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[17]));
                    }
                }
                else if (PlayerPrefs.GetInt("mission18") == 0)
                {
                    if (value > 30)
                    {
                        PlayerPrefs.SetInt("mission18", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(18);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[18]));
                    }
                }
                break;
            case 21:
            case 22:
            case 23:
                // These tiers read the in-memory achievement_IsSucces array instead of
                // PlayerPrefs, so they depend on LoadAchevementSucess having filled it. Each grant
                // sets the array entry and the stored flag together so the two stay consistent.
                if (Gameinfo.m_gameinfo.achievement_IsSucces[21] == 0)
                {
                    if (value >= 5000)
                    {
                        Gameinfo.m_gameinfo.achievement_IsSucces[21] = 1;
                        PlayerPrefs.SetInt("mission21", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(21);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[21]));
                    }
                }
                else if (Gameinfo.m_gameinfo.achievement_IsSucces[22] == 0)
                {
                    if (value >= 20000)
                    {
                        Gameinfo.m_gameinfo.achievement_IsSucces[22] = 1;
                        PlayerPrefs.SetInt("mission22", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(22);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[22]));
                    }
                }
                else if (Gameinfo.m_gameinfo.achievement_IsSucces[23] == 0)
                {
                    if (value >= 50000)
                    {
                        Gameinfo.m_gameinfo.achievement_IsSucces[23] = 1;
                        PlayerPrefs.SetInt("mission23", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(23);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[23]));
                    }
                }
                break;
            case 26:
            case 27:
                if (PlayerPrefs.GetInt("mission26") == 0)
                {

                    // The value compared is the one saved in "GameTime" by an earlier call, and
                    // GameTime is then overwritten with the current value. For example, with 500
                    // stored, a call with 700 grants nothing and saves 700. The next call reads
                    // 700, which is above 600, and grants 26.
                    float a = PlayerPrefs.GetFloat("GameTime");
                    if (a > 600)
                    {
                        PlayerPrefs.SetInt("mission26", 1);
                        PlayerPrefs.SetFloat("GameTime", value);
                        UIAchievement._UIAchievement.pushAchievementToList(26);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[26]));
                        // This break also skips the check for 27 and the title refresh below for
                        // this call.
                        break;
                    }else
                    {
                        PlayerPrefs.SetFloat("GameTime", value);
                    }
                }
                // In a call that did not grant 26, GameTime has just been set to value, so this
                // check reads the current value. A value above 7200 can therefore grant 27 here
                // while 26 is still ungranted.
                if (PlayerPrefs.GetInt("mission27") == 0)
                {
                    float a = PlayerPrefs.GetFloat("GameTime");
                    if (a > 7200)
                    {
                        PlayerPrefs.SetInt("mission27", 1);
                        PlayerPrefs.SetFloat("GameTime", value);
                        UIAchievement._UIAchievement.pushAchievementToList(27);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[27]));
                        break;
                    }
                    else
                    {
                        PlayerPrefs.SetFloat("GameTime", value);
                    }
                }
                // Dividing by 60 puts the stored value on the same scale as the target, because
                // 7200 / 60 = 120. With x = 3000 the title becomes "play!![050/120]", since the
                // literal "0" comes before 50. The stored text is the fixed string
                // "play!![0/120]", which LoadAchevementSucess restores for index 27.
                float x = PlayerPrefs.GetFloat("GameTime");
                Gameinfo.m_gameinfo.achievement_title[27] = "play!![0" + (x/60) + "/120]";
                PlayerPrefs.SetString("mission27text","play!![0/120]");

                break;
            case 40:
            case 41:
            case 42:
                // Tiered chain as in cases 14 to 16, with thresholds of 10, 20 and 30 and each
                // tier tested only after the one before it is granted.
                if (PlayerPrefs.GetInt("mission40") == 0)
                {
                    if (value >= 10)
                    {
                        PlayerPrefs.SetInt("mission40", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(40);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[40]));
                    }
                }
                else if (PlayerPrefs.GetInt("mission41") == 0)
                {
                    if (value >= 20)
                    {
                        PlayerPrefs.SetInt("mission41", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(41);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[41]));
                    }
                }
                else if (PlayerPrefs.GetInt("mission42") == 0)
                {
                    if (value >= 30)
                    {
                        PlayerPrefs.SetInt("mission42", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(42);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[42]));
                    }
                }
                break;
            case 43:
            case 44:
            case 45:
                // value is cast to int, truncating any fraction, and added to a persistent total
                // before any check. Every call adds to the total, even after all three tiers are
                // granted.
                int a1 = PlayerPrefs.GetInt("SecondImpact_times");
                a1 = a1 + (int)value;
                PlayerPrefs.SetInt("SecondImpact_times", a1);
                // Each unreached tier returns at once, so higher tiers are not checked. A large
                // jump can still grant several tiers in one call: with 8 stored and value 15, a1 =
                // 23 grants 43 and 44, then the call returns at 45.
                if (PlayerPrefs.GetInt("mission43") == 0)
                {
                    if (a1 >= 10)
                    {
                        PlayerPrefs.SetInt("mission43", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(43);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[43]));
                    }else
                    {
                        return;
                    }
                }
                if (PlayerPrefs.GetInt("mission44") == 0)
                {
                    if (a1 >= 20)
                    {
                        PlayerPrefs.SetInt("mission44", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(44);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[44]));
                    }else
                    {
                        return;
                    }
                }
                if (PlayerPrefs.GetInt("mission45") == 0)
                {
                    if (a1 >= 30)
                    {
                        PlayerPrefs.SetInt("mission45", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(45);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[45]));
                    }else
                    {
                        return;
                    }
                }
                break;
            case 46:
            case 47:
            case 48:
                // Same accumulate-then-cascade pattern as cases 43 to 45, with a separate
                // persistent total and thresholds of 50, 70 and 120.
                int a2 = PlayerPrefs.GetInt("SumImpcat_times");
                a2 = a2 + (int)value;
                PlayerPrefs.SetInt("SumImpcat_times", a2);
                if (PlayerPrefs.GetInt("mission46") == 0)
                {
                    if (a2 >= 50)
                    {
                        PlayerPrefs.SetInt("mission46", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(46);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[46]));
                    }else
                    {
                        return;
                    }
                }
                if (PlayerPrefs.GetInt("mission47") == 0)
                {
                    if (a2 >= 70)
                    {
                        PlayerPrefs.SetInt("mission47", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(47);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[47]));
                    }else
                    {
                        return;
                    }
                }
                if (PlayerPrefs.GetInt("mission48") == 0)
                {
                    if (a2 >= 120)
                    {
                        PlayerPrefs.SetInt("mission48", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(48);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[48]));
                    }else
                    {
                        return;
                    }
                }
                break;
            case 49:
            case 50:
                // The two checks are independent, so a value of 8 with neither granted grants both
                // 49 and 50 in one call.
                if (PlayerPrefs.GetInt("mission49") == 0)
                {
                    if (value >= 5)
                    {
                        PlayerPrefs.SetInt("mission49", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(49);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[49]));
                    }
                }
                if (PlayerPrefs.GetInt("mission50") == 0)
                {
                    if (value >= 7)
                    {
                        PlayerPrefs.SetInt("mission50", 1);
                        UIAchievement._UIAchievement.pushAchievementToList(50);
                        Gameinfo.m_gameinfo.SaveMoney(int.Parse(Gameinfo.m_gameinfo.achievement_gold[50]));
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds achievement_IsSucces from the stored flags for every index below the array's
    /// length. For indexes 3, 4, 5, 6, 25 and 27 it also restores the saved progress text into
    /// achievement_title. Case 26 leaves its title as it is.
    /// </summary>
    public static void LoadAchevementSucess()
    {
        for (int i = 0; i < Gameinfo.m_gameinfo.achievement_IsSucces.Length;i++)
        {
            Gameinfo.m_gameinfo.achievement_IsSucces[i] = PlayerPrefs.GetInt("mission" + i);
            switch(i){
                case 26:
                    break;
                case 3:
                    Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission" + i + "text");
                    break;
                case 4:
                    Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission" + i + "text");
                    break;
                case 5:
                    Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission" + i + "text");
                    break;
                case 6:
                    Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission" + i + "text");
                    break;
                case 25:
                    Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission" + i + "text");
                    break;
                case 27:
                    Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission" + i + "text");
                    break;

            }
        }
    }

    /// <summary>
    /// Clears only the in-memory counter for achievement 9. Stored flags, persistent counters and
    /// progress texts stay as they are.
    /// </summary>
    public static void ResetAchevementDate()
    {
        golds = 0;
    }

    public static void DeleteAchevmentDate()
    {
        // Removes only the "mission" + index flags for indexes below the array's length. Keys such
        // as "GameTime", "SecondImpact_times", "SumImpcat_times" and the "mission3text"-style
        // progress texts remain stored.
        for (int i = 0; i < Gameinfo.m_gameinfo.achievement_IsSucces.Length; i++)
        {
            PlayerPrefs.DeleteKey("mission" + i);
        }
    }
}
