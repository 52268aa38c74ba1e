using UnityEngine;

/// <summary>
/// Holds the UI panels and the cars, and shows the panel that the game state calls for.
/// </summary>
public class UIEvent : MonoBehaviour {
	public static UIEvent m_UIevent;
	/// <summary>
	/// 玩家的车
	/// </summary>
	public Transform _TargetCar;
	/// <summary>
	/// 界面: 2 选车页, 3 游戏界面, 7 购买金币, 8 购买全部车, 9 购买全部道具, 10 复活
	/// </summary>
	public GameObject[] UI_arr;
	/// <summary>
	/// 所有的车, 0 是玩家的车
	/// </summary>
	public GameObject[] _CarList;

	void Awake () {
		m_UIevent = this;
	}

	void Start () {
		GameState.m_currentState = GameState._currentState.SelectCar;
		UI_change();
	}

	public void UI_change()
	{
		// A revive hands the car back to the physics and the run goes on.
		if(GameState.m_currentState == GameState._currentState.GameRestart)
		{
			_TargetCar.GetComponent<Rigidbody>().isKinematic = false;
			GameState.m_currentState = GameState._currentState.GameStart;
		}
		bool isSelectCar = GameState.m_currentState == GameState._currentState.SelectCar;
		UI_arr[2].SetActive(isSelectCar);
		UI_arr[3].SetActive(!isSelectCar);
	}

	public void button_PayAllCar()
	{
		for (int i = 0; i < _CarList.Length; i++) {
			Gameinfo.m_gameinfo.SaveBuycar(i);
		}
	}

	public void button_PayAllProps()
	{
		// 0 雾灯, 1 护盾, 2 复活券
		for (int kind = 0; kind < 3; kind++) {
			Gameinfo.m_gameinfo.Save_AddJoy(kind);
		}
	}
}
