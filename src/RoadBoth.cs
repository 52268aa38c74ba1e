/*
 * Places road segments ahead of the car each time the player passes a BothRoad marker, and
 * switches fog on at random while the run continues. ObjColliderEvent calls RoadbothEvent through
 * the static m_roadboth to set Isboth; Update passes it to NewRoadSet, which moves one main, one
 * 500M and one assistant piece into a 2500-unit block and counts blocks in _bothTimes. Each later
 * block reuses the previous assistant index as its main index. ResetCarPos parks all pieces off
 * the track and resets the count.
 */
using UnityEngine;
using System.Collections;

public class RoadBoth : MonoBehaviour {
    public bool Isboth;
    public Transform _Road_one;
    public Transform _Road_two;
    public int _road_one_index;
    public int _road_two_index;
    public  static RoadBoth m_roadboth;

    public int _bothTimes = 0;
    public int _road_500_index = 1;

    void Awake()
    {
        m_roadboth = this;
    }

	// Use this for initialization
	void Start () {
	
	}
	
		// Update is called once per frame
	void Update () {
        // Runs every frame in GameStart, also passing JoyEvent's magnet, shield and fog flags on
        // each frame.
        if (GameState.m_currentState == GameState._currentState.GameStart)
            {
                NewRoadSet(Isboth);
                JoyEvent.m_joyevent.GetMagnet(15, JoyEvent.isadd);
                JoyEvent.m_joyevent.SheildEvent(15,JoyEvent.UseSheild);
				JoyEvent.m_joyevent.FogLightEvent(20,JoyEvent.UseFogLight);
        }
		
	}


    public void RoadbothEvent()
    {
        Isboth = true;
    }

    void NewRoadSet(bool _isboth)
    {
        if (_isboth)
        {
            BothRoadOne(_road_one_index, _road_two_index, _road_500_index, _bothTimes);

            _bothTimes += 1;
           
            JoyEvent.m_joyevent.InstantiateGoldAndManget(_bothTimes);
        }
    }
    /// <summary>
    /// The block lies at z = 2500 * times; the 500M piece sits 1000 and the assistant 1500 along
    /// the main piece's own forward. Example: times 2 puts them at z 5000, 6000 and 6500 for an
    /// unrotated road.
    /// </summary>
    void BothRoadOne(int m_PreviousRoadIndex_main, int m_PreviousRoadIndex_assistant, int m_Previous500Index, int times)
    {	if (_bothTimes == 0)
        {
            // Range with int arguments excludes the maximum, so the first main index is 0 to 3;
            // the assistant index is one higher, wrapping to 0 at the array length.
            int random = UnityEngine.Random.Range(0, 4);
            int _otherRan = random + 1;
            if (_otherRan >= OBJBuild.m_roadbuild.roadArr_assistant.Length)
            {
                _otherRan = 0;
            }
            int _500MIndex = random ;

            OBJBuild.m_roadbuild.roadArr_main[random].position = new Vector3(0,0, 2500 *times);
            _Road_one = OBJBuild.m_roadbuild.roadArr_main[random];

            OBJBuild.m_roadbuild.road500M[_500MIndex].position = _Road_one.position +_Road_one.transform.TransformDirection(Vector3.forward * 1000);
            OBJBuild.m_roadbuild.roadArr_assistant[_otherRan].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward * 1500);
            _Road_two = OBJBuild.m_roadbuild.roadArr_assistant[_otherRan];

            _road_one_index = random;
            _road_two_index = _otherRan;
            _road_500_index = _500MIndex;

            Isboth = false;
        }
        else
	    {
            int m_previousroadindex_main = m_PreviousRoadIndex_assistant;

            int nextIndex = m_previousroadindex_main+1;
            if (nextIndex >= OBJBuild.m_roadbuild.roadArr_assistant.Length)
            {
                nextIndex = 0;
            }
            int _500MIndex = nextIndex;

            //注意，有的路面是没有包含100M为单位的长度  所以没必要生成，直接变换其他的即可
            OBJBuild.m_roadbuild.roadArr_main[m_previousroadindex_main].position = new Vector3(0, 0, 2500 * times);
            _Road_one = OBJBuild.m_roadbuild.roadArr_main[m_previousroadindex_main];

            OBJBuild.m_roadbuild.road500M[_500MIndex].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward * 1000);
            OBJBuild.m_roadbuild.roadArr_assistant[nextIndex].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward * 1500);
            _Road_two = OBJBuild.m_roadbuild.roadArr_assistant[nextIndex];

            _road_one_index = m_previousroadindex_main;
            _road_two_index = nextIndex;
            _road_500_index = _500MIndex;

            // When the new 500M index equals the previous one, Isboth stays true, so the next
            // Update places another block with the count one higher.
            if (_road_500_index == m_Previous500Index)
            {
                return;
            }

            Isboth = false;
            if (!JoyEvent.UseFogLight)
            {
                StartCoroutine(Randontime());
            }
           
	    }
    }



    //回收汽车位置
    public void ResetCarPos()
    {
        // The loop bound is road500M's length and the same index reaches the main and assistant
        // arrays, so both must be at least that long; clearing _bothTimes sends the next placement
        // down the random first-block path.
        for (int i = 0; i < OBJBuild.m_roadbuild.road500M.Length; i++)
        {
            OBJBuild.m_roadbuild.roadArr_main[i].position = new Vector3(5000,0, 0);
            OBJBuild.m_roadbuild.road500M[i].position = new Vector3(5000,0, 0);
            OBJBuild.m_roadbuild.roadArr_assistant[i].position = new Vector3(5000, 0, 0);
        }
        UIEvent.m_UIevent._CarList[0].GetComponent<CarControl>()._IsSuperAcceleration = false;
        UIEvent.m_UIevent._CarList[0].GetComponent<CarControl>()._IsSuperDeceleration = false;
        _bothTimes = 0;
    }

    public void FogBothEvent()
    {
        JoyEvent.UseFogLight = true; 
    }
	
	
	public IEnumerator Randontime()
    {
		 // Int overload, so the wait is a whole number of seconds from 25 to 39; fog is only
		 // switched on if the run is still in GameStart.
		 float minuteRun = UnityEngine.Random.Range(25, 40);
		 
		 yield return new WaitForSeconds(minuteRun);
	
		 if (GameState.m_currentState == GameState._currentState.GameStart)
         {
			  JoyEvent.UseFogLight = true;
		 }
	}
}
