/*
 * Spins the object about its Y axis at 100 degrees per second, keeping its X and Z tilt.
 */
using UnityEngine;

public class ItemSelfRotate: MonoBehaviour
{
	float 	 angle;
	float f_RotationSpeed  = 100;
    void Update()
    {
    	angle += f_RotationSpeed * Time.deltaTime;
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, angle, transform.eulerAngles.z);
    }
}
