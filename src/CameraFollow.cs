/*
 * Makes the camera trail the target horizontally, keeping the x gap measured at Start while the
 * camera's own height and depth stay fixed.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public GameObject hero;
    public float smoothing = 5f;
    public float speed;
    private Vector3 offset;
    public bool HeroDieCamera;
    // Use this for initialization
   private void Start()
    {
        offset = transform.position - target.position;
    }

    private void FixedUpdate()
    {
        HeroDieCamera= hero.GetComponent<HeroController>().IsHeroDie;
        Vector3 targetPos = new Vector3(target.position.x + offset.x, transform.position.y, transform.position.z);
        // With smoothing 5 and a 0.02 s step, the camera closes 10% of the remaining gap each
        // step.
        transform.position = Vector3.Lerp(transform.position, targetPos, smoothing * Time.deltaTime);
    }
}
