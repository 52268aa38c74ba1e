/*
 * Spawns speed-up strips, slow-down strips, obstacles and barriers ahead of the player's car while
 * the game state is GameStart. Start picks one of four fixed tables of seven z distances through
 * startGame. Each FixedUpdate, detectCondition fires newProps once for each table entry the car
 * has passed, and newBarrier adds a single barrier every 1300 units. Seven flags and barrierCount
 * record what has already fired, so InitializationData resets them for a new run, and destroyAll
 * removes spawned objects by tag. Other scripts reach the instance through the static
 * _mproduceProps that Start sets.
 */
using UnityEngine;
/// <summary>
/// 生产道路上的所有 道具
/// <para>位置完全随机的加速条，减速条</para>
/// <para>位置随机的障碍物</para>
/// <para>路障则是条件随机生成，出现条件与时间和自己的位置有关系</para>
/// </summary>
public class produceProps : MonoBehaviour {
	/// <summary>
	/// 加速条预制体，随机产生4个
	/// </summary>
	public GameObject[] speedUpPrefabs;
	/// <summary>
	/// 减速条预制体，随机产生4个
	/// </summary>
	public GameObject[] slowDownPrefabs;
	/// <summary>
	/// 障碍物预制体 从最中间产生 0位置是弯道障碍物 1位置是直道障碍物
	/// </summary>
	public GameObject[] obstaclePrefabs;
	/// <summary>
	/// 直线，单一条警示带
	/// </summary>
	public GameObject[] oneBarrierPrefabs;
	/// <summary>
	/// 直线，E字型
	/// </summary>
	public GameObject[] twoBarrierPrefabs;
	/// <summary>
	/// 直线，三字型
	/// </summary>
	public GameObject[] threeBarrierPrefabs;
	/// <summary>
	/// 存储程序变量 大小是7
	/// </summary>
	private int[] program1;
	/// <summary>
	/// 存储程序变量 大小是7
	/// </summary>
	private int[] program2;
	/// <summary>
	/// 存储程序变量 大小是7
	/// </summary>
	private int[] program3;
	/// <summary>
	/// 存储程序变量 大小是7
	/// </summary>
	private int[] program4;
	/// <summary>
	/// 当前程序
	/// </summary>
	private int[] _program;
	/// <summary>
	/// 随机出的数
	/// </summary>
	private int programCount;
	/// <summary>
	/// 主车的位置
	/// </summary>
	public Transform player;
	/// <summary>
	/// 决定道具出生所在道路位置
	/// </summary>
	public int roadNumber;
	/// <summary>
	/// 加速条或者减速条的长度
	/// </summary>
	private int propsLength;
	/// <summary>
	/// 隧道依据所有直道算出来的起点位置
	/// </summary>
	private int tunnels;
	/// <summary>
	/// 否是障碍物
	/// </summary>
	public bool isObstacle = false;
	/// <summary>
	/// 如果是障碍物的话即保存这个障碍物的GameObject
	/// 供产生弯道时添加金币使用
	/// </summary>
	public GameObject target;


	/// <summary>
	/// 是否是第一个出现的元素(程序第一个变量～)
	/// </summary>
	private bool isFirst = false;
	/// <summary>
	/// 是否是第二个出现的元素
	/// </summary>
	private bool isSecond = false;
	/// <summary>
	/// 是否是第三个出现的元素
	/// </summary>
	private bool isThird = false;
	/// <summary>
	/// 是否是第四个出现的元素
	/// </summary>
	private bool isFourth = false;
	/// <summary>
	/// 是否是第五个出现的元素
	/// </summary>
	private bool isFifth = false;
	/// <summary>
	/// 是否是第六个出现的元素
	/// </summary>
	private bool isSixth = false;
	/// <summary>
	/// 是否是第七个出现的元素
	/// </summary>
	private bool isSeventh = false;
	/// <summary>
	/// 路障出现的个数
	/// </summary>
	private int barrierCount = 1;
	/// <summary>
	/// 自身
	/// </summary>
	public static produceProps _mproduceProps;
	/// <summary>
	/// 初始化
	/// </summary>
	void Start () {
		
		// getInstance returns this field, so it yields null until Start has run.
		_mproduceProps = this;
		_program = new int[8];

		// Each table holds seven ascending z distances; program1 spaces them 2400 apart from 800,
		// so a car at z 3300 has passed 800 and 3200.
		program1 = new int[]{800, 3200, 5600, 8000, 10400, 12800, 15200}; //counts = 0
		program2 = new int[]{1500 , 4500, 7500, 10500 , 13500, 16500, 19500};//counts == 1
		program3 = new int[]{2000 , 4600, 7200, 9800 , 12400, 15000, 17600};//counts == 2
		program4 = new int[]{2500 , 5000, 7500, 10000 , 12500, 15000, 17500};//counts == 3

		// tishi_UI calls startGame again when play begins, so the table chosen here may be
		// rerolled.
		startGame();
	}

	void FixedUpdate () 
	{
		// Outside GameStart neither check runs, so no flag or barrierCount advances.
		if(GameState.m_currentState == GameState._currentState.GameStart)
		{
			detectCondition();
			newBarrier();
		}
	}
	public void startGame()
	{
		// Integer Random.Range excludes its upper bound, so programCount is 0 to 3 and always
		// matches a case.
		programCount = Random.Range(0,4);
		switch (programCount) 
		{
		case 0:
			_program = program1;
			break;
		case 1:
			_program = program2;
			break;
		case 2:
			_program = program3;
			break;
		case 3:
			_program = program4;
			break;
		}

	}

	/// <summary>
	/// 检测玩家是否到达当前程序中的位置，如果是则产生道具
	/// </summary>
	private void detectCondition()
	{
		// The car is fetched again each step, and newBarrier, called right after, uses this same
		// transform.
		player = UIEvent.m_UIevent._TargetCar;
		// The return lets at most one entry fire per call; if the car passes several distances at
		// once, they fire on later steps, one each, all at the car's current position, since num
		// only selects which events are allowed.
		if(player.position.z >= _program[0] && isFirst == false)
		{
			isFirst = true;
			newProps(_program[0]);
			return;
		}
		if(player.position.z >= _program[1] && isSecond == false)
		{
			isSecond = true;
			newProps(_program[1]);
			return;
		}
		if(player.position.z >= _program[2] && isThird == false)
		{
			isThird = true;
			newProps(_program[2]);
			return;
		}
		if(player.position.z >= _program[3] && isFourth == false)
		{
			isFourth = true;
			newProps(_program[3]);
			return;
		}
		if(player.position.z >= _program[4] && isFifth == false)
		{
			isFifth = true;
			newProps(_program[4]);
			return;
		}
		if(player.position.z >= _program[5] && isSixth == false)
		{
			isSixth = true;
			newProps(_program[5]);
			return;
		}
		if(player.position.z >= _program[6] && isSeventh == false)
		{
			isSeventh = true;
			newProps(_program[6]);
			return;
		}
	}
	/// <summary>
	/// 随机产生出相应的事件
	/// </summary>
	private void newProps(int num)
	{
		// fac is the exclusive bound of the event roll: up to 8000 allows cases 0 to 3, up to
		// 20000 adds case 4, and beyond that adds case 5; num 10400 gives fac 5.
		int fac = 3;
		if(num <= 8000)
		{
			fac = 4;
		}
		else if(num > 8000 && num <= 20000)
		{
			fac = 5;
		}
		else
		{
			fac = 6;
		}
		// Start z of the coming tunnel, taken from RoadBoth: _bothTimes 3 gives (3-1)*2500+1000 =
		// 6000.
		tunnels = (RoadBoth.m_roadboth._bothTimes-1)*2500+1000;
		//产生加速条，减速条，障碍物，路障
		int index = Random.Range(0,fac);
		// For strips, index2 picks both the prefab and its length; the barrier cases reroll it.
		int index2 = Random.Range(0,4);
		switch (index) 
		{
		case 0://加速条
			switch (index2) {
			case 0:
				propsLength = 75;
				break;
			case 1:
				propsLength = 100;
				break;
			case 2:
				propsLength = 125;
				break;
			case 3:
				propsLength = 150;
				break;
			}
			// Strips are placed 486 ahead of the car, so they spawn only if the gap to the tunnel
			// exceeds 436 plus their length plus 50; with length 100, a car at 5500 and tunnels at
			// 6000 leaves 500, under 586, so nothing spawns.
			if(tunnels - player.position.z > (429 +7) + propsLength + 50)
			{
				
				// Lanes 1 to 3 map to x -5, 0 and 5 through roadNumber*5-10; the lane is also
				// handed to produceAICar.
				roadNumber = Random.Range(1,4);//道路1-3
				produceAICar.getInstance().specailLocation = roadNumber;
				Instantiate(speedUpPrefabs[index2],new Vector3((roadNumber * 5 - 10),0.1f,player.position.z + 80+356+50),Quaternion.identity);
			}
			break;
		case 1://减速条
			switch (index2) {
			case 0:
				propsLength = 70;
				break;
			case 1:
				propsLength = 80;
				break;
			case 2:
				propsLength = 90;
				break;
			case 3:
				propsLength = 100;
				break;
			}
			if(tunnels - player.position.z > (429 +7) + propsLength + 50)
			{
				roadNumber = Random.Range(1,4);//道路1-3
				produceAICar.getInstance().specailLocation = roadNumber;
				Instantiate(slowDownPrefabs[index2],new Vector3((roadNumber * 5 - 10),0.1f,player.position.z + 80+356+50),Quaternion.identity);

			}
			break;
		case 2://障碍物
			if(tunnels - player.position.z > 561f)
			{
				// Only 1 or 2 comes out: lane 1 puts obstacle 0 at x -5, and lane 2 puts obstacle
				// 1 at x 5 and reports lane 3. target and isObstacle keep the spawned obstacle.
				roadNumber = Random.Range(1,3);
				if(roadNumber == 1)
				{
					produceAICar.getInstance().specailLocation = roadNumber;
					UIHUD._UIHUD.showBarAlert(0);
					isObstacle = true;
					target = (GameObject)Instantiate(obstaclePrefabs[0],new Vector3(-5,0.1f,player.position.z + 80+356+50),Quaternion.identity);
					
				}
				else
				{
					produceAICar.getInstance().specailLocation = roadNumber+1;
					UIHUD._UIHUD.showBarAlert(2);
					isObstacle = true;
					target = (GameObject)Instantiate(obstaclePrefabs[1],new Vector3(5,0.1f,player.position.z + 80+356+50),Quaternion.identity);
				}
			}
			break;
		case 3://路障
			// The barrier cases skip the tunnel check and spawn only 80 ahead of the car.
			index2 = Random.Range(0,2);
			int roadOneNumber = Random.Range(0,3);
			int roadOneCount = 0;
			switch (roadOneNumber) {
			case 0:
				roadOneCount = -5;
				break;
			case 1:
				roadOneCount = 0;
				break;
			case 2:
				roadOneCount = 5;
				break;
			}
			// Turned 180 degrees about the vertical axis, in lane -5, 0 or 5.
			Instantiate(oneBarrierPrefabs[index2],new Vector3(roadOneCount,0,player.position.z + 80),Quaternion.Euler(0, 180, 0));
			break;
		case 4://E字形路障
			index2 = Random.Range(0,2);
			// The E-shaped barrier sits at one of two offsets, x -2.75 or 2.75.
			int roadTWONumber = Random.Range(0,2);
			float roadTWOCount = 0;
			switch (roadTWONumber) {
			case 0:
				roadTWOCount = -2.75f;
				break;
			case 1:
				roadTWOCount = 2.75f;
				break;

			}
			Instantiate(twoBarrierPrefabs[index2],new Vector3(roadTWOCount,0,player.position.z + 80),Quaternion.identity);

			break;
		case 5://U字形路障
			int roadTHREENumber = Random.Range(0,3);
			// roadTHREENumber is 0 to 2 and indexes the prefab array directly, so that array needs
			// three entries.
			Instantiate(twoBarrierPrefabs[roadTHREENumber],new Vector3(0,0,player.position.z + 80),Quaternion.identity);
			break;
		}
	}
	private void newBarrier()
	{
		// Thresholds are barrierCount*1300, and every third is skipped: barriers come at 1300 and
		// 2600, none at 3900, yet the count still advances. Only one threshold is passed per step.
		if(player.position.z >= barrierCount * 1300)
		{
			if(barrierCount % 3 != 0)
			{
				int roadOneNumber = Random.Range(0,3);
				int roadOneCount = 0;
				switch (roadOneNumber) {
				case 0:
					roadOneCount = -5;
					break;
				case 1:
					roadOneCount = 0;
					break;
				case 2:
					roadOneCount = 5;
					break;
				}
				int id = Random.Range(0,2);
				Instantiate(oneBarrierPrefabs[id],new Vector3(roadOneCount,0,player.position.z + 80),Quaternion.Euler(0, 180, 0));
			}
			barrierCount++;
		}
	}
	/// <summary>
	/// 算法初始化
	/// </summary>
	public void InitializationData()
	{
		//数据初始化
		isFirst = false;
		isSecond = false;
		isThird = false;
		isFourth = false;
		isFifth = false;
		isSixth = false;
		isSeventh = false;
		// Barriers restart from z 1300; _program and spawned objects are untouched here, left to
		// startGame and destroyAll.
		barrierCount = 1;
	}
	/// <summary>
	/// 获取MPRODUCTPROPS的静态变量类
	/// </summary>
	/// <returns>返回MPRODUCTPROPS的静态变量类的实例化</returns>
	public static produceProps getInstance()
	{
		return _mproduceProps;
	}
	/// <summary>
	/// 销毁场上所有的产生出来的物体
	/// </summary>
	public void destroyAll()
	{
		// Only objects carrying one of these five tags are found; Destroy removes them at the end
		// of the frame.
		GameObject[] allJSTAreas = GameObject.FindGameObjectsWithTag("speedUPArea");
		GameObject[] allJSDAreas = GameObject.FindGameObjectsWithTag("slowDownArea");
		GameObject[] obstacle = GameObject.FindGameObjectsWithTag("obstacleArea");
		GameObject[] oneBarrier = GameObject.FindGameObjectsWithTag("policeBarrier");
		GameObject[] twoBarrier = GameObject.FindGameObjectsWithTag("caveatBarrier");
		for (int i = 0; i < twoBarrier.GetLength(0); i++) {
			Destroy(twoBarrier[i]);
		}
		for (int i = 0; i < oneBarrier.GetLength(0); i++) {
			Destroy(oneBarrier[i]);
		}
		for (int i = 0; i < allJSTAreas.GetLength(0); i++) {
			Destroy(allJSTAreas[i]);
		}
		for (int i = 0; i < allJSDAreas.GetLength(0); i++) {
			Destroy(allJSDAreas[i]);
		}
		for (int i = 0; i < obstacle.GetLength(0); i++) {
			Destroy(obstacle[i]);
		}
	}
}
