using UnityEngine;


[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;//观察对象  显示效果

    public float distance = 20;//对象Z向前dis距离
    public float lookAtHeight;//视野高
    public float height = 5.0f;//相机高度
    public float heightDamping = 2.0f;
    public float rotationSnapTime = 0.3f;
    public Rigidbody parentRigidbody;
    public float distanceSnapTime;
    public float distanceMultiplier;

    private Vector3 lookAtVector;
    
   

    public float lookatbias;
   
    private float usedDistance;
    private float wantedRotationAngle;
    private float wantedHeight;

    private float currentRotationAngle;

    private float currentHeight;
    private Quaternion currentRotation;
    private Vector3 wantedPosition;

    public Transform backgroup;
    void Start() { }

    private float yVelocity = 0.0F;
    private float zVelocity = 0.0F;

    void LateUpdate()
    {
        if (GameState.m_currentState ==GameState._currentState.GameStart)
        {
            // Early out if we don't have a target 
            if (target == null)
            {

                // Searched by name; the name must match the spawned instance, including the
                // "(Clone)" suffix. Until it exists the camera stays where it is.
                GameObject center = GameObject.Find("CameraCenter(Clone)");
                if (center != null)
                    target = center.transform;
            }
            else
            {
                // calculate the current & target rotation angles  

                lookAtVector = new Vector3(0, lookAtHeight, 0);
      

                // Calculate the current rotation angles
                wantedHeight = target.position.y + height;
                currentHeight = transform.position.y;

                wantedRotationAngle = target.eulerAngles.y;
                currentRotationAngle = transform.eulerAngles.y;
                // Heading is damped with SmoothDamp but height with Lerp; both rates stay tied to
                // frame time.
                currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref yVelocity, rotationSnapTime);

                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

                // Set the position of the camera on the x-z plane to:
                // distance meters behind the target  摄像头旋转的反
                wantedPosition = target.position;
                wantedPosition.y = currentHeight;

                // Puts the camera distance units behind the target along the damped heading, not
                // the target's true heading.
                wantedPosition += Quaternion.Euler(0, currentRotationAngle, 0) * new Vector3(0, 0, -distance);
                transform.position = wantedPosition;





                // Always look at the target  // 旋转的正与车子相同为看的物体相对的旋转认识 //注意一点那就是相机随车子旋转而旋转。很关键
                transform.LookAt(target.position + lookAtVector);
            }
        }
     
    }

    /// <summary>
    /// Wide and close camera presets; they move the target point as well as changing distance and
    /// height.
    /// </summary>
    void LargerDistance()
    {
        target.localPosition = new Vector3(0, 0, 6.32f);
        distance = 20.75f;
        height = 6.9f;
    }
    void NearDisntance()
    {
        target.localPosition = new Vector3(0, 2.22f, -3.5f);
        distance = 2.86f;
        height = 0.65f;
    }
}
