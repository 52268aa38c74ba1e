/*
 * Handles the player car's trigger and physics contacts: AI-car hits are graded and animated,
 * while coins, magnets, road markers, spawn areas, speed zones and barriers are passed on to other
 * components. FixedUpdate measures how far the car moved sideways in the last physics step, and
 * OnTriggerEnter uses that value to pick a crash strength before the cars' relative position and
 * sizes choose an animation mode. The static isCollision and isTwoCollision flags are shared by
 * every instance and cleared by FixedUpdate 0.2 seconds after a hit. UI work for a counted hit is
 * deferred: the trigger sets hitAICar and the next FixedUpdate reports it.
 */
using UnityEngine;

public class ObjColliderEvent : MonoBehaviour {
    
    /// <summary>
    /// Crash strengths are ordered, so a test such as crashType &gt; crashType_light means a
    /// middling or heavy hit; crashType stays 0 until the first AI contact.
    /// </summary>
    public const int crashType_light = 1;//小碰撞
    public const int crashType_middling = 2;//中碰撞
    public const int crashType_heavy = 3;//重碰撞
    public  bool isLargeCar;

    /// <summary>
    /// Static, so shared by all instances: set on every AI contact and cleared 0.2 s later; a
    /// second contact inside that window also sets isTwoCollision.
    /// </summary>
    public static bool isCollision=false;//此时发生碰撞的时间以及是否有第三辆车
    public static  bool isTwoCollision;
    private float collisionTime=0;



    public GameObject huohua;
    
    /// <summary>
    /// Count of middling or heavy hits the player landed that were not resolved as crashModel 3 or
    /// 4; it is passed to the achievement checks after each AI contact and is never reset in this
    /// class.
    /// </summary>
    public  int SingleHit = 0;
    public int concatenateHit = 0;
   

    /// <summary>
    /// Previous and current x positions, sampled once per physics step; offectX is their absolute
    /// difference, the sideways distance moved in the last step.
    /// </summary>
    private float curPositionX;
    private  float perPositionX;
    public float offectX;

    public int crashType;
    int crashModel;
    public float lightCrash;//小碰撞值
    public float middlingCrash;//中碰撞值
    public float heavyCrash;//重碰撞值

    /// <summary>
    /// Set by OnTriggerEnter and consumed by the next FixedUpdate, which reports the hit with
    /// m_selfx and then clears it.
    /// </summary>
    public bool hitAICar = false;//我的车碰到AI

   /// <summary>
   /// Taken from the struck AI car's AIMove.selfX minus one, then handed to bumpUIShow.hitCar.
   /// </summary>
   private int m_selfx;

  /// <summary>
  /// Margin by which the two boxes must overlap sideways before a contact in the second angle
  /// branch counts as a real impact; see the overlap checks below.
  /// </summary>
  private  float _error=0.2f;
	void Start () {
        // A rigidbody mass above 1 marks this car as large; the same flag for the AI car comes
        // from its AI_power.
        if (this.gameObject.GetComponent<Rigidbody>().mass >1f)
        {
            this.isLargeCar = true;
        }
        
        
        // Start overwrites any inspector values of the thresholds, so they must be changed here:
        // sideways movement per step up to 0.15 grades light, up to 0.4 middling, above that
        // heavy.
        lightCrash=0.15f;
        middlingCrash = 0.4f;
        heavyCrash = 3;
        crashType = 0;

        offectX = 0;
        // Seeding both samples with the start position keeps the first offectX at 0 instead of the
        // distance from the origin.
        curPositionX = this.transform.position.x;
        perPositionX = transform.position.x;
    }
	
	void FixedUpdate () {
       curPositionX=this.transform.position.x;
       // Absolute value, so movement left and right grade the same. Example: x goes from 1.00 to
       // 1.30 in one step, offectX is 0.30, a middling hit if contact happens now.
       offectX = Mathf.Abs(curPositionX - perPositionX);
        perPositionX=curPositionX;

       if (isCollision)
       {
           // Inside FixedUpdate Time.deltaTime returns the fixed timestep, so the 0.2 s window is
           // measured in physics time.
           collisionTime += Time.deltaTime;
           if (collisionTime >= 0.2f)
           {
               
               isCollision = false;
               isTwoCollision = false;
               collisionTime = 0;
           }
       }
       // Reporting here rather than in the trigger callback means at most one hitCar call per
       // physics step, carrying the m_selfx of the latest counted hit.
       if (hitAICar)
       {
           bumpUIShow.getInstance().hitCar(m_selfx);
           hitAICar = false;
       }
	}


    /// <summary>
    /// Each tag check runs on every entry; since a collider carries one tag, only its own branch
    /// acts.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

       //碰撞小球
        if (other.collider.tag == "AI" && !JoyEvent.UseSheild)//Ai车与玩家车相撞
        {


          // AI contacts are ignored while the shield is active. The AI car's data lives on the
          // parent of its collider, which must carry AI_power and AIMove; isPlayerHit marks that
          // AI car as struck by the player.
          bool isOtherLargeCar=other.collider.gameObject.transform.parent.GetComponent<AI_power>().isLargeCar;
          other.collider.gameObject.transform.parent.GetComponent<AI_power>().isPlayerHit = true;//AI车状态为被撞击状态 屏蔽停顿效果
          m_selfx = other.collider.gameObject.transform.parent.GetComponent<AIMove>().selfX - 1;

          // collisionTime is not reset here, so a second hit inside the window sets isTwoCollision
          // but the window still closes 0.2 s after the first hit.
          if (isCollision)
          {
              isTwoCollision = true;
          }

          isCollision = true;
          UIBuyCoins.isTrue=true;

            

            //碰撞小球
            if (offectX <= lightCrash)
            {

                // Speed grading from offectX: 0.10 gives light, 0.30 middling, 0.50 heavy. The
                // direction and size checks below may override this value.
                crashType = crashType_light;
            }
            else if (offectX > lightCrash && offectX <= middlingCrash)
            {

                crashType = crashType_middling;
            }
            else if (offectX > middlingCrash)
            {

                crashType = crashType_heavy;
            }
           
            //碰撞方向
            Vector3 otherPos = other.gameObject.transform.position;
            Vector3 cildPos = this.gameObject.transform.position;
            // dirCild points from the AI car to the player car in world axes: positive x puts the
            // player to the AI car's +x side, positive z puts it ahead.
            Vector3 dirCild = cildPos - otherPos;

           
            // Angle of the AI box's diagonal from its z axis, from its BoxCollider size. Example:
            // size x 2 and z 4 give atan(0.5), about 0.46 rad.
            float atanAngle = Mathf.Atan(other.gameObject.GetComponent<BoxCollider>().size.x / other.gameObject.GetComponent<BoxCollider>().size.z);
           
            // Angle of the offset from the z axis. Offset (1, 0, 3) gives atan(1/3), about 0.32
            // rad, below 0.46, so the first angle branch runs. When dirCild.z is 0 the ratio is
            // infinite or NaN; either way the comparison fails and the second branch runs.
            float otherAngle = Mathf.Atan(Mathf.Abs(dirCild.x / dirCild.z));


            // Every combination below assigns crashModel: the x > 0 side uses 1, the other side 2,
            // and 3 appears exactly where ImpactEvent.Triggervent(false) fires; crashType is
            // either kept from the speed grade or forced.
            if (dirCild.x > 0)//右侧碰撞
            {
                if (atanAngle > otherAngle)//刮到侧面
                {
                    // Player ahead of the AI car: model 1 and the speed grade are kept, apart from
                    // the forced light grade noted below.
                    if (dirCild.z > 0)
                    {
                        if (isLargeCar)//我的车型为大车
                        {
                            crashModel = 1;
                        }
                        else// 我的车型为小车
                        {
                            if (!isOtherLargeCar)//对方车型为小车
                            {
                                crashModel = 1;
                            }
                            else//对方车型为大车
                            {
                                // Small car grazed by a large one from ahead: always forced to a
                                // light hit.
                                crashType = crashType_light;
                                crashModel = 1;
                            }       
                        }
                    }
                    else
                    {
                        // Player level with or behind the AI car: middling is forced in every
                        // case, and the impact event fires unless a large player meets a small AI
                        // car.
                        if (isLargeCar)//我的车型为大车
                        {
                            if (isOtherLargeCar)//对方车型为大车
                            {
                                crashType = crashType_middling;
                                crashModel = 3;
                                 ImpactEvent.m_impactevent.Triggervent(false);
                            }
                            else//对方车型为小车
                            {
                                crashModel = 1;
                                crashType = crashType_middling;
                            }
                        }
                        else// 我的车型为小车
                        {
                            crashType = crashType_middling;
                            crashModel = 3;
                            ImpactEvent.m_impactevent.Triggervent(false);
                        }
                        
                    }
                }
                else//刮到底部
                {
                    // A large player against a small AI car always grades heavy in this branch.
                    if (isLargeCar)//我的车型为大车
                    {
                        if (!isOtherLargeCar)//对方车型为小车
                        {
                            crashModel = 1;
                            crashType = crashType_heavy;
                        }
                        else//对方车型为大车
                        {
                            // Only a light speed grade goes to the overlap test; a middling or
                            // heavy grade is kept with model 1.
                            if (crashType == crashType_light)
                            {
                                
                                // Overlap test: x is the sideways centre distance, cX the sum of
                                // half widths. Example: widths 2 and 2 give cX 2; x 1.5 gives 1.7
                                // < 2, an impact with model 3; x 1.9 gives 2.1, a graze that stays
                                // model 1.
                                float x = Mathf.Abs(other.gameObject.transform.position.x - this.gameObject.transform.position.x);
                                float cX = other.gameObject.GetComponent<BoxCollider>().size.x / 2f +
                                               this.gameObject.GetComponent<BoxCollider>().size.x / 2 ;
                                if (x +_error< cX)//真的撞击到小车了
                                {
                                    crashModel = 3;
                                    crashType = crashType_light;
                                    ImpactEvent.m_impactevent.Triggervent(false);
                                }
                                else//只是刮了一下尾部
                                {
                                    crashModel = 1;
                                    crashType = crashType_light;
                                }
                            }
                            else
                            {
                                crashModel = 1;
                                
                            }
                        }
                    }
                    else// 我的车型为小车
                    {
                        if (!isOtherLargeCar)//对方车型为小车
                        {
                            if (crashType == crashType_light)
                            {
                                float x = Mathf.Abs(other.gameObject.transform.position.x - this.gameObject.transform.position.x);
                                float cX = other.gameObject.GetComponent<BoxCollider>().size.x / 2f +
                                               this.gameObject.GetComponent<BoxCollider>().size.x / 2;
                                if (x + _error <cX)//真的撞击到小车了
                                {
                                    crashModel = 3;
                                    crashType = crashType_light;
                                    ImpactEvent.m_impactevent.Triggervent(false);
                                }
                                else//只是刮了一下尾部
                                {
                                    crashModel = 1;
                                    crashType = crashType_light;
                                }
                            }
                            else
                            {
                                crashModel = 1;
                            }
                        }
                        else//对方车型为大车
                        {
                            // Small player against large AI car: every outcome in this branch ends
                            // light.
                            if (crashType == crashType_light)
                            {
                                float x = Mathf.Abs(other.gameObject.transform.position.x - this.gameObject.transform.position.x);
                                float cX = other.gameObject.GetComponent<BoxCollider>().size.x / 2f +
                                               this.gameObject.GetComponent<BoxCollider>().size.x / 2;
                                if (x +_error< cX)//真的撞击到大车了
                                {
                                    crashModel = 3;
                                    crashType = crashType_light;
                                    ImpactEvent.m_impactevent.Triggervent(false);
                                }
                                else//只是刮了一下尾部
                                {
                                    crashModel = 1;
                                    crashType = crashType_light;
                                }
                            }
                            else
                            {
                                crashModel = 1;
                                crashType = crashType_light;
                            }
                        }
                    }
                }
            }
            else//左侧碰撞
            {
                // Mirror of the branch above for dirCild.x at or below 0, using model 2 in place
                // of 1; here a large player meeting a small AI car from behind grades heavy where
                // the other side forces middling.
                if (atanAngle > otherAngle)//刮到侧面
                {
                    if (dirCild.z > 0)
                    {
                        if (isLargeCar)//我的车型为大车
                        {
                            crashModel = 2;
                        }
                        else// 我的车型为小车
                        {
                            if (!isOtherLargeCar)//对方车型为小车
                            {
                                crashModel = 2;
                            }
                            else//对方车型为大车
                            {
                                crashType = crashType_light;
                                crashModel = 2;
                            }

                        }
                    }
                    else
                    {
                        if (isLargeCar)//我的车型为大车
                        {
                            if (isOtherLargeCar)//对方车型为大车
                            {
                                crashType = crashType_middling;
                                crashModel = 3;
                                ImpactEvent.m_impactevent.Triggervent(false);
                            }
                            else//对方车型为小车
                            {
                                crashType = crashType_heavy;
                                crashModel = 2;
                            }
                        }
                        else// 我的车型为小车
                        {
                            crashType = crashType_middling;
                            crashModel = 3;
                            ImpactEvent.m_impactevent.Triggervent(false);
                        }

                    }
                }
                else//刮到底部
                {
                    if (isLargeCar)//我的车型为大车
                    {
                        if (!isOtherLargeCar)//对方车型为小车
                        {
                            crashModel = 2;
                            crashType = crashType_heavy;
                        }
                        else//对方车型为大车
                        {
                            if (crashType == crashType_light)
                            {
                                float x = Mathf.Abs(other.gameObject.transform.position.x - this.gameObject.transform.position.x);
                                float cX = other.gameObject.GetComponent<BoxCollider>().size.x / 2f +
                                               this.gameObject.GetComponent<BoxCollider>().size.x / 2;
                                if (x + _error < cX)//真的撞击到小车了
                                {
                                    crashModel = 3;
                                    crashType = crashType_light;
                                    ImpactEvent.m_impactevent.Triggervent(false);
                                }
                                else//只是刮了一下尾部
                                {
                                    crashModel = 2;
                                    crashType = crashType_light;
                                }
                            }
                            else
                            {
                                crashModel = 2;
                                
                            }

                        }


                    }
                    else// 我的车型为小车
                    {
                        if (!isOtherLargeCar)//对方车型为小车
                        {
                            if (crashType == crashType_light)
                            {
                                float x = Mathf.Abs(other.gameObject.transform.position.x - this.gameObject.transform.position.x);
                                float cX = other.gameObject.GetComponent<BoxCollider>().size.x / 2f +
                                               this.gameObject.GetComponent<BoxCollider>().size.x / 2;
                                if (x + _error < cX)//真的撞击到小车了
                                {
                                    crashModel = 3;
                                    crashType = crashType_light;
                                    ImpactEvent.m_impactevent.Triggervent(false);
                                }
                                else//只是刮了一下尾部
                                {
                                    crashModel = 2;
                                    crashType = crashType_light;
                                }
                            }
                            else
                            {
                                crashModel = 2;
                                
                            }
                        }
                        else//对方车型为大车
                        {
                            if (crashType == crashType_light)
                            {
                                float x = Mathf.Abs(other.gameObject.transform.position.x - this.gameObject.transform.position.x);
                                float cX = other.gameObject.GetComponent<BoxCollider>().size.x / 2f +
                                               this.gameObject.GetComponent<BoxCollider>().size.x / 2;
                                // This pairing uses a 0.4 margin in place of _error, so the boxes
                                // must overlap more before model 3 is chosen.
                                if (x + 0.4f <cX)//真的撞击到大车了
                                {
                                    crashModel = 3;
                                    crashType = crashType_light;
                                    ImpactEvent.m_impactevent.Triggervent(false);
                                }
                                else//只是刮了一下尾部
                                {
                                    crashModel = 2;
                                    crashType = crashType_light;
                                }
                            }
                            else
                            {
                                
                                crashModel = 2;
                                crashType = crashType_light;
                            }
                        }
                    }
                }
            }


            // Sparks and the hurt sound need a middling or heavy result, while the move animation
            // plays for every AI contact; both components are read from the collider's own object,
            // not its parent.
            if (crashType > crashType_light)
            {
                other.collider.gameObject.GetComponent<playAnimation>().playbumpHuohua();
                soundControl.getInstance().playCarHurtSound();
            }
            other.collider.gameObject.GetComponent<playAnimation>().playMove(crashType, crashModel);



           //用于连续碰撞次数的计数
            if (crashType > crashType_light)
            {
                // Counted hits: any middling or heavy hit on a small AI car by a large player,
                // otherwise only results not resolved as model 3 or 4.
                if (isLargeCar)
                {
                    if (!isOtherLargeCar)
                    {
                        SingleHit++;
                        hitAICar = true;
                    }
                    else
                    {
                        if (crashModel != 3 && crashModel != 4)//大车双方相撞
                        {
                            SingleHit++;
                            hitAICar = true;
                        }
                    }
                }
                else
                {
                    if (crashModel != 3 && crashModel != 4)//大车双方相撞
                    {
                        SingleHit++;
                        hitAICar = true;
                    }
                }

            }
            // The achievement checks receive the running count after every AI contact, light ones
            // included.
            SwitchAchevement.achevement(40,SingleHit);
            SwitchAchevement.achevement(46, SingleHit);
        }


        // Sets RoadBoth's flag; RoadBoth.Update then places the next block of road during
        // GameStart.
        if (other.collider.tag == "BothRoad")
        {
            RoadBoth.m_roadboth.RoadbothEvent();

        }
        if (other.collider.tag == "gold")
        {
            Destroy(other.collider.gameObject);
            JoyEvent.m_joyevent.Recordgold();
            soundControl.m_soundCountrol.playGetCoinSound();
        }
        else if (other.collider.tag == "citie")
        {
            // The magnet flag is read by RoadBoth.Update, which passes it to GetMagnet each frame.
            JoyEvent.isadd = true;
            DestroyObject(other.collider.gameObject);
            UIHUD._UIHUD.showMagnet();
            SwitchAchevement.achevement(8);
            soundControl.getInstance().playMagnetProps();
        }
        
        // Entering an area spawns new AI cars; OnTriggerExit destroys the same area object once
        // the car leaves it.
        if (other.collider.tag == "area")
        {
            produceAICar.getInstance().newCars();
        }
        // Speed and slow zones switch CarControl's mode on entry and OnTriggerExit switches it
        // back, so the two handlers must stay matched.
        if (other.collider.tag == "speedUPArea")
        {

            soundControl.getInstance().playSpeedUpArea();
            this.gameObject.GetComponent<CarControl>().setIsSuperAcceleration(true);
            SwitchAchevement.achevement(19);
        }
        if (other.collider.tag == "slowDownArea")
        {
            soundControl.getInstance().playSlowDownArea();
            this.gameObject.GetComponent<CarControl>().setIsSuperDeceleration(true);
            SwitchAchevement.achevement(20);
        }

//反光条碰撞
        if (other.collider.tag == "caveatBarrier")
        {
            // Both barrier tags fire the same impact event as the model-3 car hits.
            ImpactEvent.m_impactevent.Triggervent(false);
        }

        if (other.collider.tag == "policeBarrier")
        {

            ImpactEvent.m_impactevent.Triggervent(false);
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
         if (other.collider.tag == "area")
        {
            
            DestroyObject(other.collider.gameObject);
           
        }
        if (other.collider.tag == "speedUPArea")
        {
            soundControl.getInstance().closedSpeedUpArea();
            this.gameObject.GetComponent<CarControl>().setIsSuperAcceleration(false);
        }
        if (other.collider.tag == "slowDownArea")
        {
            soundControl.getInstance().closedSlowDownArea();
            this.gameObject.GetComponent<CarControl>().setIsSuperDeceleration(false);
        }
    }
    void OnTriggerStay(Collider other)
    {
    }

    /// <summary>
    /// This needs a non-trigger collision. Only the obstacle's collider component is destroyed, so
    /// the object stays but cannot raise this contact again, and all AI cars and props are cleared.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "obstacleArea")
        {
            ImpactEvent.m_impactevent.Triggervent(false);
            SwitchAchevement.achevement(12);
            Destroy(other.collider.gameObject.collider);
            produceAICar.getInstance().destroyAll();
           produceProps.getInstance().destroyAll();
        }
    }
    
}
