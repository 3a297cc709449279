/*
 * Drives an orbiting follow camera around the object tagged "Target", reading mouse, scroll wheel
 * and the V key in Update and placing the camera in LateUpdate. Yaw x and pitch y persist between
 * frames; pitch is reset to Yukseklik whenever free rotation is off. When free rotation is off and
 * prevButtonRight is set, yaw eases toward the "Player" object's heading instead.
 * CameraPhysicsSettings changes targetHeight, targetRight and rotationDampening from outside at
 * runtime.
 */
using UnityEngine;

[System.Serializable]
public partial class CameraPhysics : MonoBehaviour
{
    public Transform target;
    public Transform myTransform;
    public GameObject Player;
    public float targetHeight, targetRight, distance, distmod, maxDistance, minDistance, xSpeed, ySpeed, yMinLimit, yMaxLimit;
    public float zoomRate, rotationDampening, Yukseklik, speed, x, y;
    public bool RotationCamera, prevButtonRight;

    /// <summary>
    /// Default values; distance 6 already lies inside the 5 to 20 zoom range enforced each frame.
    /// </summary>
    public CameraPhysics() : base() {
        this.targetHeight = 2;
        this.distance = 6;
        this.maxDistance = 20;
        this.minDistance = 5;
        this.rotationDampening = 3;
        this.xSpeed = 250;
        this.ySpeed = 120;
        this.yMinLimit = -10;
        this.yMaxLimit = 80;
        this.zoomRate = 1;
    }

    public virtual void  Start()
    {
        // Throws if no object carries the "Target" tag; LateUpdate's null check only covers a
        // target lost later.
        target = GameObject.FindGameObjectWithTag("Target").transform;
        myTransform = this.transform;
        Vector3 angles = myTransform.eulerAngles;
        x = angles.y;
        // Pitch starts from Yukseklik, not from the camera's current angle.
        y = Yukseklik;
        if(this.GetComponent<Rigidbody>())
            this.GetComponent<Rigidbody>().freezeRotation = true;
        Player = GameObject.FindGameObjectWithTag("Player");
    }
    
    public virtual void  Update()
    {
        if((Input.GetKeyDown(KeyCode.V)))
            RotationCamera = !RotationCamera;
        // With free rotation off, any pitch gained from the mouse is discarded every frame.
        if(!RotationCamera)
            y = Yukseklik;
    }
    
    public virtual void  LateUpdate()
    {
        if(!target)
            return;
        float targetRotationAngle;
        float curRotationAngle;
        if(RotationCamera)
        {
            x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
        }
        else
            if(prevButtonRight)
            {
                // Local forward speed times 3, so a value below -2 means the player is reversing.
                speed = Player.GetComponent<Rigidbody>().transform.InverseTransformDirection(Player.GetComponent<Rigidbody>().velocity).z * 3;
                targetRotationAngle = Player.GetComponent<Transform>().eulerAngles.y;
                curRotationAngle = myTransform.eulerAngles.y;
                // When reversing, the camera aims at the player's front, turned 180 degrees.
                if((!(speed >= -2)))
                    targetRotationAngle = Player.GetComponent<Transform>().eulerAngles.y + 180;
                x = Mathf.LerpAngle(curRotationAngle,targetRotationAngle,rotationDampening * Time.deltaTime);
            }
        // Zoom is proportional to the current distance: at 10 with a scroll of 0.1 and zoomRate 1,
        // distance becomes 9.
        distance -= Input.GetAxis("Mouse ScrollWheel") * zoomRate * Mathf.Abs(distance);
        distance = Mathf.Clamp(distance,minDistance,maxDistance);
        y = ClampAngle(y,yMinLimit,yMaxLimit);
        Quaternion rotation = Quaternion.Euler(y,x,0);
        // Subtracting this offset below lifts the camera by targetHeight and shifts it right by
        // targetRight.
        Vector3 position = new Vector3(0,-targetHeight,0) - (rotation * Vector3.right) * targetRight;
        // The camera sits distance minus distmod behind the target along its view direction.
        Vector3 to = target.position - (rotation * Vector3.forward * (distance - distmod) + position);
        myTransform.rotation = rotation;
        myTransform.position = to;
    }
    
    /// <summary>
    /// Wraps the angle by one turn at most, then clamps it; -370 becomes -10, which stays -10
    /// inside -10 to 80.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if((!(angle >= -360)))
            angle += 360;
        if((!(angle <= 360)))
            angle -= 360;
        return Mathf.Clamp(angle,min,max);
    }
}
