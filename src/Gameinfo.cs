/*
 * Keeps the player's money, prop counts and bought cars in PlayerPrefs, read fresh on every call.
 * Awake fills the 51-entry achievement tables and sets the static m_gameinfo that the other
 * scripts reach it through.
 */
using UnityEngine;

/// <summary>
/// The player's saved data: coins, props, bought cars, records, and the achievement tables.
/// </summary>
public class Gameinfo : MonoBehaviour {
	public static Gameinfo m_gameinfo;

	public int[] achievement_IsSucces = new int[51];
	/// <summary>
	/// 每个成就奖励的金币
	/// </summary>
	public string[] achievement_gold = new string[51];
	public string[] achievement_title = new string[51];

	void Awake () {
		m_gameinfo = this;
		// Every achievement pays "100". Titles are set only for entries 3 to 6, 25 and 27, so the
		// rest stay null.
		for (int i = 0; i < achievement_gold.Length; i++) {
			achievement_gold[i] = "100";
		}
		achievement_title[3] = "for safety [0/10]";
		achievement_title[4] = "Sleep without any anxiety [0/50]";
		achievement_title[5] = "I can see it[0/5]";
		achievement_title[6] = "see anything[0/20]";
		achievement_title[25] = "oh,boy![0/10000000]";
		achievement_title[27] = "play!![0/120]";
	}

	public void SaveMoney(int num)
	{
		// Adds to the stored total, so a negative num spends: with 200 stored, SaveMoney(-50)
		// leaves 150.
		PlayerPrefs.SetInt("Money", LoadMoney() + num);
	}

	public int LoadMoney()
	{
		return PlayerPrefs.GetInt("Money");
	}

	/// <summary>
	/// 道具数目: 0 雾灯, 1 护盾, 2 复活券
	/// </summary>
	public int Load_joynum(int kind)
	{
		// Keys are Joy0 to Joy2; a kind never saved reads 0.
		return PlayerPrefs.GetInt("Joy" + kind);
	}

	public void Save_UseJoy(int kind)
	{
		PlayerPrefs.SetInt("Joy" + kind, Load_joynum(kind) - 1);
	}

	public void Save_AddJoy(int kind)
	{
		PlayerPrefs.SetInt("Joy" + kind, Load_joynum(kind) + 1);
	}

	/// <summary>
	/// 1 已购买
	/// </summary>
	public int LoadBuycar(int index)
	{
		return PlayerPrefs.GetInt("Car" + index);
	}

	public void SaveBuycar(int index)
	{
		PlayerPrefs.SetInt("Car" + index, 1);
	}

	public int LoadMaxDistance()
	{
		return PlayerPrefs.GetInt("MaxDistance");
	}

	public int LoadExpenseMoneny()
	{
		return PlayerPrefs.GetInt("ExpenseMoney");
	}
}
