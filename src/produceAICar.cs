using UnityEngine;

/// <summary>
/// 生产AI车: cars ahead of the player in the free lanes, and the next area marker beyond them.
/// </summary>
public class produceAICar : MonoBehaviour {
	public static produceAICar _produceAICar;
	public GameObject[] AICarPrefabs;
	/// <summary>
	/// 区域标记, 玩家碰到时产生下一批车
	/// </summary>
	public GameObject areaPrefab;
	/// <summary>
	/// 留给道具的道路 1-3, 0 没有
	/// </summary>
	public int specailLocation = 0;
	public float aheadDistance = 150f;
	public float areaDistance = 60f;

	void Awake () {
		_produceAICar = this;
	}

	public static produceAICar getInstance()
	{
		return _produceAICar;
	}

	public void newCars()
	{
		float z = UIEvent.m_UIevent._TargetCar.position.z + aheadDistance;
		for (int lane = 1; lane <= 3; lane++)
		{
			if(lane == specailLocation)
				continue;
			// Road lanes 1, 2, 3 map to x = -5, 0, 5; the cars are spread over 90 units.
			GameObject car = (GameObject)Instantiate(AICarPrefabs[Random.Range(0, AICarPrefabs.Length)], new Vector3(lane * 5 - 10, 0, z + Random.Range(0, 4) * 30), Quaternion.identity);
			car.GetComponent<AIMove>().selfX = lane;
		}
		Instantiate(areaPrefab, new Vector3(0, 0, z + 90 + areaDistance), Quaternion.identity);
	}

	public void destroyAll()
	{
		GameObject[] cars = GameObject.FindGameObjectsWithTag("AI");
		for (int i = 0; i < cars.Length; i++) {
			Destroy(cars[i].transform.parent.gameObject);
		}
	}
}
