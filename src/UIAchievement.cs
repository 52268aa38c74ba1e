using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of achievements earned, shown on its label.
/// </summary>
public class UIAchievement : MonoBehaviour {
	public static UIAchievement _UIAchievement;
	public UILabel listLabel;
	public List<int> achievementList = new List<int>();

	void Awake () {
		_UIAchievement = this;
	}

	public void pushAchievementToList(int num)
	{
		achievementList.Add(num);
		listLabel.text = string.Join(", ", achievementList);
	}
}
