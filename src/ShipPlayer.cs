/*
 * Player-controlled ship. In the editor, boost and steer come from the keyboard axes. On devices,
 * steer comes from the accelerometer and boost from the gas or brake state while a touch is held.
 * It can also reset the ship onto a checkpoint transform.
 */
using UnityEngine;

public class ShipPlayer:ShipEngine
{

    Rect brakeRect,accelRect;
	
	public Transform[] checkPoints;
	
	public int ccp;
    int pcp;


    /// <summary>
    /// Set to 1, -1 or 0 by the gas and brake enter and exit handlers, and read only on devices.
    /// </summary>
    int GearBox;
    public Texture accelTexture, brakeTexture;
    public GUIStyle buttonStyle;
    protected override void Start()
    {
	
        base.Start();
        InitGUI();
    }
	
    protected override void Update()
    {
        base.Update();
        ReceiveInputs();
    }
	
    void ReceiveInputs()
    {
        if (Application.isEditor)
        {
            boost = Input.GetAxis("Vertical");
            steer = Input.GetAxis("Horizontal");
        }
        else
        {
            steer = Input.acceleration.x;
            // Dead zone: tilt under 0.1 counts as no steering.
            if (Mathf.Abs(steer) < 0.1f)
                steer = 0;
            boost = 0;
            // Boost of ±4 applies only while a finger touches the screen, so lifting it stops
            // thrust whatever GearBox holds.
            if (Input.touchCount > 0)
            {
                if (GearBox == 1)
                    boost = 4;
                if (GearBox == -1)
                    boost = -4;
			
            }
        }
    }

    public void GazEnter()
    {
        GearBox = 1;
        Debug.Log(GearBox);
    }

    public void GazExit()
    {
        GearBox = 0;
        Debug.Log(GearBox);
    }
	
    public void BrakeEnter()
    {
        GearBox = -1;
        Debug.Log(GearBox);
    }

    public void BrakeExit()
    {
        GearBox = 0;
        Debug.Log(GearBox);
    }

    protected virtual void InitGUI()
    {
        float screenWidth = 600, screenHeight = 600;
        brakeRect = new Rect(20, screenHeight * 0.7f, screenWidth * 0.3f, screenHeight * 0.3f);
        accelRect = new Rect(screenWidth - 100, screenHeight * 0.7f - 20, screenWidth * 0.3f, screenHeight * 0.3f);
    }
	
    public void ReturnToCheckPoint()
    {
        rbody.angularVelocity = Vector3.zero;
        rbody.velocity = Vector3.zero;
        tform.rotation = checkPoints[pcp].rotation;
        tform.position = checkPoints[pcp].position;
    }

    void OnGUI()
    {
    }
}
