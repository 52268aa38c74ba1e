/*
 * Handles the shop, bag, prop and revive panel buttons by showing or hiding fixed slots of
 * UIEvent's UI_arr: slot 7 is coins, 8 is cars, 9 is props and 10 is revive. The coin buttons
 * credit Gameinfo and then update the gold label on slot 2. Confirming a revive closes its panel
 * and then runs a reset sequence that clears the scene and restarts play.
 */
using UnityEngine;

public class UIBuyCoins : MonoBehaviour {
	private string texQing = "0.2";
	private string texZhong = "0.4";
	private string aaa = "0";
	public static bool isTrue = false;

	void Start(){
	}
	void FiexdUpdate(){
	}
	#region - Page_BuyCoins
	//关闭购买界面的关闭按钮
	public void closeBuyCoinsUI(){
		UIEvent.m_UIevent.UI_arr[7].SetActive(false);
	}
	//关闭购买界面的关闭按钮
	public void closeBuyAllCarUI(){
		UIEvent.m_UIevent.UI_arr[8].SetActive(false);
	}
	//关闭购买界面的关闭按钮
	public void closeBuyAllPropsUI(){
		UIEvent.m_UIevent.UI_arr[9].SetActive(false);
	}
	//关闭购买复活界面的关闭按钮
	public void closePanel_ResurrectionUI(){
		UIEvent.m_UIevent.UI_arr[10].SetActive(false);
	}
	//添加10000金币
	public void getCoins_10000(){
		// Saving comes before the refresh, so the label reads the new total.
		Gameinfo.m_gameinfo.SaveMoney(10000);
		refreshGoldLabel(10000);
		closeBuyCoinsUI();
	}
	//添加50000金币
	public void getCoins_50000(){
		Gameinfo.m_gameinfo.SaveMoney(50000);
		refreshGoldLabel(50000);
		closeBuyCoinsUI();
	}
	//添加100000金币
	public void getCoins_100000(){
		Gameinfo.m_gameinfo.SaveMoney(100000);
		refreshGoldLabel(100000);
		closeBuyCoinsUI();
	}
	//刷新金币数目的ui显示
	void refreshGoldLabel(int num){
		// The label shows the total loaded back from Gameinfo rather than the amount just added.
		UILabel label = UIEvent.m_UIevent.UI_arr[2].transform.Find("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>();
		label.text = Gameinfo.m_gameinfo.LoadMoney().ToString();
	}

	//点击购买金币的按钮
	public void button_carBuyCoins(){
		UIEvent.m_UIevent.UI_arr[7].SetActive(true);
	}
	//点击复活的按钮
	public void button_Rebirth(){
		UIEvent.m_UIevent.UI_arr[10].SetActive(true);
	}
	//点击背包的按钮
	public void button_carPackage(){
		UIEvent.m_UIevent.UI_arr[8].SetActive(true);
	}
	//点击道具包的按钮
	public void button_shopPackage(){
		UIEvent.m_UIevent.UI_arr[9].SetActive(true);
	}
	//点击一键进车的购买按钮
	public void button_PayCar(){
		UIEvent.m_UIevent.button_PayAllCar();
		closeBuyAllCarUI();
	}
	//点击购买道具按钮
	public void button_PayProps(){
		UIEvent.m_UIevent.button_PayAllProps();
		closeBuyAllPropsUI();
	}

	//复活界面上的不复活按钮
	public void button_Panel_Resurrection_NO(){
		closePanel_ResurrectionUI();
	}
	//复活界面上的复活按钮
	public void button_Panel_Resurrection_YES(){
		closePanel_ResurrectionUI();
		yes_Callback();
	}
	
	//购买复活的回调函数
	void yes_Callback(){
		// Achievement 7 is only triggered while its flag is still 0, so later revives skip it.
		if(Gameinfo.m_gameinfo.achievement_IsSucces[7] == 0){
			SwitchAchevement.achevement(7);
		}
		//销毁场景里面所有的车，道具
		produceAICar.getInstance().destroyAll();
		produceProps.getInstance().destroyAll();
		JoyEvent.m_joyevent.DestroyAnything();
		//重置目标车的物理属性
		UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().useGravity = false;
		UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().isKinematic = true;
		//进行状态切换
		GameState.m_currentState = GameState._currentState.GameRestart;
		//进行界面切换
		UIEvent.m_UIevent.UI_change();
		//关闭游戏结束以后的时间计算
		gameOverData.getInstance().closedGameOverSecond();
		//重置硬币和磁铁的位置
		JoyEvent.m_joyevent.InstantiateGoldAndManget(RoadBoth.m_roadboth._bothTimes);
		//使用一次复活券
		Gameinfo.m_gameinfo.Save_UseJoy (2);
		//刷新一下页面的复活券ui上的数目
		UIHUD._UIHUD.refreshReviveNum();

		// New AI cars are spawned only after destroyAll has cleared the old ones earlier in this
		// method.
		produceAICar.getInstance ().newCars ();

		JoyEvent.m_joyevent.Reset();
	}

	#endregion

	void OnGUI(){
	}
}
