using UnityEngine;

/// <summary>
/// Drives a car; speed is in km/h. MoveForward is called every frame while accelerate is held, Brake
/// slows the car every frame until Idle, and with no pedal the speed holds.
/// </summary>
public class VehicleControl : MonoBehaviour {

    public float speed;
    public float topSpeed = 120, acceleration = 20;
    // NOS raises both until NOSOff.
    public float nosTopSpeed = 180, nosAcceleration = 40;
    public float brakeDeceleration = 60;
    bool nosOn, braking;

    public void MoveForward()
    {
        float top = nosOn ? nosTopSpeed : topSpeed;
        if (speed < top)
            speed = Mathf.Min(speed + (nosOn ? nosAcceleration : acceleration) * Time.deltaTime, top);
    }

    public void NOS()
    {
        nosOn = true;
    }

    public void NOSOff()
    {
        nosOn = false;
    }

    public void Brake()
    {
        braking = true;
    }

    public void Idle()
    {
        braking = false;
    }

    public void HandBrake()
    {
        speed = 0;
    }

    void Update()
    {
        if (braking)
            speed = Mathf.MoveTowards(speed, 0, brakeDeceleration * Time.deltaTime);
        // km/h to metres per second.
        transform.position = transform.position + transform.forward * (speed / 3.6f * Time.deltaTime);
    }
}
