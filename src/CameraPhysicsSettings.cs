/*
 * Adjusts the CameraPhysics component on the same GameObject each frame from the speed of the
 * "Player" rigidbody. It widens the field of view, jitters targetHeight and targetRight above a
 * speed threshold, and picks rotationDampening by speed band. The baseline values captured in
 * Start are restored when the speed drops back.
 */
using UnityEngine;

[System.Serializable]
public partial class CameraPhysicsSettings : MonoBehaviour
{
    public GameObject Car;
    public CameraPhysics Orbit;
    public Camera Kamera;
    public bool DistanceBool, ShakeBool, RotationBool;
    public float RotationYA, RotationYE, RotationYAR, RotationYER, RotationDampening, TargetHeight, TargetRight, Distance;
    public float FieldOfView, Mph, MphSpeed, RotationCM, RotationCMR;

    public CameraPhysicsSettings() : base() {
        this.RotationYER = -0.02f;
        this.RotationYA = 1.58f;
        this.RotationYE = 1.62f;
    }

    public virtual void  Start()
    {
        // Start copies the orbit and camera values as baselines, which the shake and damping code
        // later restore.
        Car = GameObject.FindGameObjectWithTag("Player");
        Orbit = this.gameObject.GetComponent<CameraPhysics>();
        RotationDampening = Orbit.rotationDampening;
        TargetHeight = Orbit.targetHeight;
        TargetRight = Orbit.targetRight;
        Distance = Orbit.distance;
        Kamera = this.gameObject.GetComponent<Camera>();
        FieldOfView = this.gameObject.GetComponent<Camera>().fieldOfView;
    }
    
    public virtual void  Update()
    {
        // Both values scale speed in m/s; at 10 m/s Mph is 60, adding 2 degrees to the field of
        // view.
        Mph = Car.GetComponent<Rigidbody>().velocity.magnitude * 6;
        MphSpeed = Car.GetComponent<Rigidbody>().velocity.magnitude * 2.6f;
        // New random offsets are drawn every frame, producing the shake when applied.
        RotationCM = Random.Range(RotationYA,RotationYE);
        RotationCMR = Random.Range(RotationYAR,RotationYER);
        if(DistanceBool)
        {
            Kamera.fieldOfView = FieldOfView + Mph / 30;
            // Field of view is capped at 60, so a base above 60 is lowered whenever this runs.
            if((!(Kamera.fieldOfView <= 60)))
                Kamera.fieldOfView = 60;
        }
        if(ShakeBool)
        {
            if((!(MphSpeed <= 60)))
                Oynat();
            else
            {
                Orbit.targetHeight = TargetHeight;
                Orbit.targetRight = TargetRight;
            }
        }
        if(RotationBool)
            RotationDamping();
    }
    
    public virtual void  Oynat()
    {
        Orbit.targetHeight = RotationCM;
        Orbit.targetRight = RotationCMR;
    }
    
    /// <summary>
    /// Bands are below 30 gives 2.5, between 30 and 63 gives 3, and above 63 gives 3.9; exactly 30
    /// or 63 falls through to the baseline from Start.
    /// </summary>
    public virtual void  RotationDamping()
    {
        if((!(MphSpeed >= 30)))
            Orbit.rotationDampening = 2.5f;
        else
            if((!(MphSpeed <= 30) && !(MphSpeed >= 63)))
                Orbit.rotationDampening = 3;
            else
                if((!(MphSpeed <= 63)))
                    Orbit.rotationDampening = 3.9f;
                else
                    Orbit.rotationDampening = RotationDampening;
    }
}
