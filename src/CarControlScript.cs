/*
 * Drives a four-wheel car from touch input: on-screen gas and brake buttons set a torque sign, and
 * a drawn steering wheel that a finger can rotate sets the front steer angle. FixedUpdate runs the
 * parts in a fixed order each physics step: moveCar reads the buttons, carController turns those
 * flags into motor and brake torque, steerWheel updates wheelAngle, and antiRoll places the wheel
 * meshes. Because carController reads wheelAngle before steerWheel changes it, steering lags the
 * finger by one step. OnGUI draws the wheel rotated by the same wheelAngle.
 */
using UnityEngine;

[System.Serializable]
public class CarControlScript : MonoBehaviour{

    public Transform FL; // Front-left wheel
    public Transform FR; //Front-right wheel
    public Transform RL; //Rear-left wheel
    public Transform RR; //Rear-right wheel


    public WheelCollider FLC;  
    public WheelCollider FRC;

    public WheelCollider RRC;
    public WheelCollider RLC;

    public float maxTorque;
    public float decallerationSpeed;
    public float currentSpeed; 
    public float topSpeed;
    public float lowestSpeed;
    public int[] gearRatio ;
    public float lowSpeedSteerAngle;
    public float highSpeedSteerAngle;
    public float maxSteer;
    public float currentSteerAngle;


    /// <summary>
    /// Limit in degrees for wheelAngle in either direction; at the divisor of 8 in carController
    /// this caps steering at 11.25 degrees.
    /// </summary>
    public float maximumAngle = 90f;
    public float wheelSize;
    public Vector2 deltaPivot = Vector2.zero;
    /// <summary>
    /// Degrees per second the wheel turns back toward zero once released.
    /// </summary>
    public float wheelFreeSpeed = 30f;

    public Texture2D wheelTexture;

    private float wheelAngle;
    private bool wheelBeingHeld;
    /// <summary>
    /// Stored in GUI coordinates, where y grows downward from the top of the screen.
    /// </summary>
    private Rect wheelPosition;
    private Vector2 wheelCenter;
    private float wheelTempAngle;
    /// <summary>
    /// Finger id currently holding the wheel; -1 before any touch has grabbed it.
    /// </summary>
    private int touchId = -1;

    public GUITexture gasButton;
    public GUITexture brakeButton;
    /// <summary>
    /// Torque sign: 1 for gas, -1 for brake, 0 when neither is held.
    /// </summary>
    public int gas;
    public bool gasPressed;
    public bool brakePressed;
    /// <summary>
    /// Runs before Start, so the buttons are found before any FixedUpdate uses them.
    /// </summary>
    public void Awake()
    {
        gasButton = GameObject.Find("GasButton").guiTexture;
        brakeButton = GameObject.Find("BrakeButton").guiTexture;
    }
    // Use this for initialization
    public void Start () {

        wheelSize = 220;

        topSpeed = 40;
        maxTorque = 10;
        decallerationSpeed = 40;
        currentSpeed = 0;
        lowestSpeed = -40;

        lowSpeedSteerAngle = 15;
        highSpeedSteerAngle = 2;
        rigidbody.mass = 2000;

        // initialize the array
        gearRatio = new int[4];
        gearRatio[0] = 40;
        gearRatio[1] = 80;
        gearRatio[3] = 120;
        gearRatio[2] = (int) (topSpeed + 5);

        // Center Of Mass
        rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0,0,0.8f);

        wheelBeingHeld = false;
        // Example at 1280x720: x is 1280/35 = 36 by integer division and y is 720-220-20 = 480, so
        // the wheel sits 20 pixels above the bottom-left corner.
        wheelPosition = new Rect(Screen.width / 35, Screen.height - wheelSize - 20, wheelSize, wheelSize);
        // Converted to screen coordinates (y up) to match touch positions: with the example above
        // the centre is (146, 720-480-110) = (146, 130).
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
        wheelAngle = 0;

    }


    public void FixedUpdate()
    {
        /*
         * Add some downforce
         * */
        rigidbody.AddForce(-transform.up*200000);
        
        
        // Pitch is 1 at rest, 1.2 at topSpeed 40 and 0.8 at lowestSpeed -40.
        audio.pitch = 0.2f * currentSpeed/ topSpeed + 1;
        
        Vector3 v;
        // When the measured speed is above topSpeed or below lowestSpeed, velocity is reset to
        // magnitude 11 in its current direction.
        if (currentSpeed <= topSpeed)
        {
            
        }
        else
        {
            v = rigidbody.velocity.normalized;
            v *= 11;
            rigidbody.velocity = v;
        }
        if (currentSpeed >= lowestSpeed)
        {

        }
        else
        {
            v = rigidbody.velocity.normalized;
            v *= 11;
            rigidbody.velocity = v;
        }




        moveCar();    
        carController();
        steerWheel();
        antiRoll();
    }

    public virtual void carController()
    {

        // Speed is derived from the rear-left wheel alone: radius 0.5 and 100 rpm give
        // 6*0.5*100*60/1000 = 18.
        currentSpeed = Mathf.Round((6 * (RLC.radius) * RLC.rpm * 60) / 1000);

        // With no pedal held every wheel gets a light brake of 40/5 = 8 and no drive.
        if (!(gasPressed || brakePressed))
        {
            RRC.brakeTorque = decallerationSpeed / 5;
            RLC.brakeTorque = decallerationSpeed / 5;
            FRC.brakeTorque = decallerationSpeed / 5;
            FLC.brakeTorque = decallerationSpeed / 5;
            RLC.motorTorque = 0;
            RRC.motorTorque = 0;
            FLC.motorTorque = 0;
            FRC.motorTorque = 0;
        }
        else
        {
            // Outside the speed range the motor is cut but the brake torque keeps whatever value
            // it had before.
            if (currentSpeed <= topSpeed && currentSpeed >= lowestSpeed)
            {
                RLC.motorTorque = gas * maxTorque;
                RRC.motorTorque = gas * maxTorque;
                FLC.motorTorque = gas * maxTorque;   
                FRC.motorTorque = gas * maxTorque;

                RRC.brakeTorque = 0;
                RLC.brakeTorque = 0;
                FRC.brakeTorque = 0;
                FLC.brakeTorque = 0;
            }
            else
            {
                RLC.motorTorque = 0;
                RRC.motorTorque = 0;
                FLC.motorTorque = 0;
                FRC.motorTorque = 0;
                
            }
        }

        // After the finish, heavy braking is applied every step regardless of input.
        if (GameObject.Find("GameManager").GetComponent<GameManagerScript>().isFinished == true)
        {
            RRC.brakeTorque = 10000;
            RLC.brakeTorque = 10000;
            FRC.brakeTorque = 10000;
            FLC.brakeTorque = 10000;
        }
        /* Making steering angle according to car's speed */
        float speed = rigidbody.velocity.magnitude/ topSpeed;
        float currentSteerAngle = Mathf.Lerp(lowSpeedSteerAngle, highSpeedSteerAngle , speed);
        currentSteerAngle *= Input.GetAxis("Horizontal");
        // Steering is the wheel angle divided by 8, so the 90° limit gives 11.25°. Negated because
        // a positive wheelAngle is a counterclockwise (left) turn of the drawn wheel.
        FLC.steerAngle = -GetAngle()/8;
        FRC.steerAngle = -GetAngle()/8;
    }


    // Places the wheel meshes at their suspension contact points
    public virtual void antiRoll()
    {

        RaycastHit WheelHit;
        Vector3 TempWheelGFXpos= new Vector3();

        // A ray of length radius plus suspension travel finds the ground; on a hit the mesh sits
        // one radius above the contact point, otherwise at full extension.
        if (Physics.Raycast(FLC.transform.position, -FLC.transform.up, out WheelHit, FLC.radius + FLC.suspensionDistance))
            TempWheelGFXpos = WheelHit.point + FLC.transform.up * FLC.radius;
        else
            TempWheelGFXpos = FLC.transform.position - FLC.transform.up * FLC.suspensionDistance;

        FL.position = TempWheelGFXpos;
 


        if (Physics.Raycast(FRC.transform.position, -FRC.transform.up, out WheelHit, FRC.radius + FRC.suspensionDistance))
            TempWheelGFXpos = WheelHit.point + FRC.transform.up * FRC.radius;
        else
            TempWheelGFXpos = FRC.transform.position - FRC.transform.up * FRC.suspensionDistance;

        FR.position = TempWheelGFXpos;


        if (Physics.Raycast(RLC.transform.position, -RLC.transform.up, out WheelHit, RLC.radius + RLC.suspensionDistance))
            TempWheelGFXpos = WheelHit.point + RLC.transform.up * RLC.radius;
        else
            TempWheelGFXpos = RLC.transform.position - RLC.transform.up * RLC.suspensionDistance;
        RL.position = TempWheelGFXpos;

        if (Physics.Raycast(RRC.transform.position, -RRC.transform.up, out WheelHit, RRC.radius + RRC.suspensionDistance))
            TempWheelGFXpos = WheelHit.point + RRC.transform.up * RRC.radius;
        else
            TempWheelGFXpos = RRC.transform.position - RRC.transform.up * RRC.suspensionDistance;

        RR.position = TempWheelGFXpos;
            
        

    }

    public void Main()
    {
    }

    public virtual float GetAngle()
    {
        return wheelAngle;
    }

    /* 
     * A steering wheel control that works with multiple touches
     * */
    public virtual void steerWheel()
    {

        // While held, only the touch whose fingerId matches touchId moves the wheel; that touch
        // ending or being cancelled lets go.
        if (wheelBeingHeld)
        {
            Vector2 touchPosition = new Vector2();
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == touchId)
                {
                    touchPosition = touch.position;
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) wheelBeingHeld = false;
                }
            }
            // Vector2.Angle is unsigned (0 to 180 from straight up), so the side of the centre
            // decides whether the change turns the wheel left or right.
            float newTempAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
            // Touches within 20 pixels of the centre give unreliable angles, so they do not rotate
            // the wheel, though the reference angle is still updated below.
            if (Vector2.Distance(touchPosition,wheelCenter) > 20)
            {
				if (touchPosition.x > wheelCenter.x)
				{ 
					wheelAngle -= newTempAngle - wheelTempAngle;
				}

				else
				{
					wheelAngle += newTempAngle - wheelTempAngle;
				}

                
			}
			if (wheelAngle > maximumAngle)
			{ 
				wheelAngle = maximumAngle;
			}

			else if (wheelAngle < -maximumAngle)
			{ 
				wheelAngle = -maximumAngle;
			}
			wheelTempAngle = newTempAngle;
        }
        else
        {
            foreach (Touch touch in Input.touches)
                if (touch.phase == TouchPhase.Began)
                    if (wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    {
                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
                        touchId = touch.fingerId;
                    }

            if (!Mathf.Approximately(0, wheelAngle))
            {
                // Called from FixedUpdate, so deltaTime is the physics step: at 30 degrees per
                // second and 0.02 s the wheel returns 0.6 degrees per step, snapping to zero once
                // less than that remains.
                float deltaAngle = wheelFreeSpeed * Time.deltaTime;
				if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle)) 
				{
                    wheelAngle = 0;
				}
				else if (wheelAngle > 0) { wheelAngle -= deltaAngle; }

				else { wheelAngle += deltaAngle; }
            }
        }
    }
	public virtual void moveCar()
	{
		// Only stationary touches press a button, while any touch that ends, even away from the
		// button, releases it; brake is checked after gas, so a later match overrides gas.
		foreach (Touch touch in Input.touches)
		{
			/*
			 * Gas Button Control
			 * */
			if (touch.phase == TouchPhase.Stationary && gasButton.HitTest(touch.position))
			{
				gas = 1;
				gasPressed = true;
			}
			else
			
			if (touch.phase == TouchPhase.Ended && gasButton != null)
			{
				gas = 0;
				gasPressed = false;
			}


			/*
			 * Brake Button Control
			 * */

			if (touch.phase == TouchPhase.Stationary && brakeButton.HitTest(touch.position))
			{
				gas = -1;
				brakePressed = true;
			}
			else 
			
			if (touch.phase == TouchPhase.Ended && brakeButton != null)
			{
				gas = 0;
				brakePressed = false;
			}

		}
	}
    public void OnGUI()
    {
        Matrix4x4 oldMatrix = GUI.matrix;
        // Rotating by -wheelAngle makes a positive angle turn the picture counterclockwise; the
        // previous matrix is restored so other GUI drawing is not rotated.
        GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
        GUI.DrawTexture(wheelPosition, wheelTexture);
        GUI.matrix = oldMatrix;
    }
}
