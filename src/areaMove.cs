/*
 * Drives a rigidbody forward at a constant speed every physics step.
 */
using UnityEngine;

public class areaMove : MonoBehaviour {
    //匀速移动距离球

    public float speed;
    public Rigidbody _area;

    private void Start()
    {
      
    }

  private void FixedUpdate()
    {
        // Example: speed 36 gives 36 × 2.8 / 3.6 = 28 units per second along +z.
        _area.velocity = Vector3.forward * speed * 2.8f / 3.6f;
    }

}
