/*
 * Drives one traffic car along world +z during play, gives a one-time crossing bonus once the
 * player passes it, and removes it when it falls far behind. While detection is on, it casts a
 * probe ahead every few physics steps and copies the speed of an AI car in front. Contact with
 * another car or a barrier stops the car and flags it, and any car it strikes, for destruction
 * half a second later through FixedUpdate.
 */
using UnityEngine;

public class AI_power : MonoBehaviour {
	
	public float speed;

	public Transform player;

	private int frameCount = 0;

	public bool isDetectCarSpeed = false;

	public float carLength;

	public Rigidbody _car;

    public int acrossCar;

	private bool isAcrossCar = false;

    private float successTime;

	private float saveSpeed;

	public GameObject shadow;

	public int selfGolds;

	public bool isLargeCar = false;

    public bool isPlayerHit = false;

    public bool isDes = false;

    public int goldMultiple = 1;

    public float _time;
	void Start () {
	
		saveSpeed = speed;

        // Any body heavier than mass 1 counts as a large car.
        if (transform.gameObject.GetComponent<Rigidbody>().mass > 1)
            this.isLargeCar = true;
	}

	void FixedUpdate () {

		shadowEvent ();
        if (this.isDes)
            startDestroy();

		if (GameState.m_currentState == GameState._currentState.GameStart) {

            // Velocity is rebuilt from speed on every step, so setting speed to 0 stops the car;
            // speed 36 gives 36 * 2.8 / 3.6 = 28 units per second.
            _car.velocity = Vector3.forward * speed * (2.8f) / 3.6f;

            player = UIEvent.m_UIevent._TargetCar;

            // isAcrossCar limits the +10 popup and sound to one award per car, made once the
            // player is more than acrossCar ahead in z.
            if (player.transform.position.z - transform.position.z > acrossCar && !this.isAcrossCar && GameState.m_currentState == GameState._currentState.GameStart)
            {
                UIHUD._UIHUD.showAddScore(transform.gameObject.GetComponent<AIMove>().selfX - 1, "+10");

                soundControl.getInstance().playCrossedCarSound();

                this.isAcrossCar = true;
            }
              
            if (player.transform.position.z - transform.position.z > 10) {
				
				Destroy (gameObject);
				
			}
			
		}else if(GameState.m_currentState == GameState._currentState.Dead) {
			if(isAcrossCar)
			{
				// The achievement call repeats on every step for the first 2 seconds of the Dead
				// state, and only for cars already crossed.
				successTime += Time.deltaTime;
                if (successTime <= 2.0f) {
                    SwitchAchevement.achevement(10);
                   
                }
                    
			}
			speed = 0.0f;
			gameObject.GetComponent<Rigidbody>().drag = 2.0f;
		}
		frameCount ++;
		
		// After the reset to 1, each step adds 2, so the check sees 3 and then 5, and the probe
		// runs every second step.
		if(isDetectCarSpeed) {
			frameCount ++;
			
			if(frameCount % 5 == 0) {
				frameCount = 1;
				
				detectCarSpeed();
			}
		}
	}

	void shadowEvent () {

	}

	void detectCarSpeed() {
		
		RaycastHit hit;
		LayerMask ai = 1 << LayerMask.NameToLayer("npc");
		// The end point is in local space, 1 up and half the car length plus 14 ahead: carLength 4
		// gives 16.
		Vector3 forward = transform.position + transform.TransformDirection(Vector3.forward * (carLength / 2 + 14) + Vector3.up * 1);
		
		if(Physics.Linecast(transform.position + transform.TransformDirection(Vector3.up * 1), forward, out hit, ai)) {
			
			if(hit.collider.tag == "AI") {
				speed = hit.collider.gameObject.transform.parent.GetComponent<AI_power>().speed;
				
				isDetectCarSpeed = false;
			}
			
		}
		
	}

	void OnTriggerEnter(Collider other) {


        if (other.collider.tag == "Player" && this.gameObject.GetComponent<AIMove>().isChangeDirection)
        {

            if (!(other.collider.gameObject.GetComponent<ObjColliderEvent>().isLargeCar))
                ImpactEvent.m_impactevent.Triggervent(false);
        }
			
		if(other.collider.tag == "AI") {



            gameObject.GetComponent<AIMove>().isChangeDirection = false;

             // When isPlayerHit is set, the struck car gets goldMultiple 2 and a "20" popup at its
             // selfX - 1.
             if(isPlayerHit)
            {
                other.collider.gameObject.transform.parent.GetComponent<AI_power>().goldMultiple = 2;
                UIHUD._UIHUD.AIshowAddScore(other.collider.gameObject.transform.parent.GetComponent<AIMove>().selfX - 1, (2 * 10).ToString());
                bumpUIShow.getInstance().concatenateBump();
            }

            UIEvent.m_UIevent._TargetCar.GetComponent<ObjColliderEvent>().concatenateHit ++;
			
			gameObject.GetComponentInChildren<Animator>().enabled = false;

			other.collider.gameObject.GetComponent<playAnimation>().huohua.SetActive(true);

			speed = 0;
			
			other.collider.gameObject.transform.parent.GetComponent<AI_power>().speed = 0;

            // Both cars are flagged, so each one destroys itself through startDestroy.
            other.collider.gameObject.transform.parent.GetComponent<AI_power>().isDes = true;

            isDes = true;
			
		}

        if (other.collider.tag == "caveatBarrier") {

            gameObject.GetComponentInChildren<playAnimation>().waithuohua.SetActive(true);

            speed = 0;

            isDes = true;
        }

        if (other.collider.tag == "policeBarrier") {

            gameObject.GetComponentInChildren<playAnimation>().waithuohua.SetActive(true);

            speed = 0;

            isDes = true;
        }
	}

	void explodeAnimation() {

	}

    void startDestroy() {

        // Runs on each FixedUpdate while isDes is set and destroys the car after 0.5 accumulated
        // seconds.
        this._time += Time.deltaTime;

        if(this._time >= 0.5f)
        {
            Destroy(this.gameObject);

            isDes = false;
        }
    }
}
