/*
 * Drives a boat-like rigidbody from two inputs, boost and steer, which subclasses set. Each
 * physics step turns velocity into local space and then applies thrust, speed-scaled water drag,
 * yaw torque, sideways damping, a hull tilt and a buoyancy force. Each frame switches a wake
 * emitter on above a speed threshold. Start must run first because it caches the transform and
 * rigidbody.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ShipEngine:MonoBehaviour
{
	public Transform centerOfMass;
	public float waterLevel;
	public float draft;
	public ParticleEmitter waterTrail;								
	public float minSpeedToTrailing;
	public float forwardRoll;
	public float backRoll;
	public float sidewayRoll;
	public Transform shipMeshTform;
	Vector3 startShipMeshEuler;					
	
	public float maxSpeed=10;
	public float accel=100;
	public float mobility=10;
	public float dragMult=0.1f;
	public float waterFriction=200;
	
	protected float boost=0;
	protected float steer=0;
	protected Transform tform;
	protected Rigidbody rbody;
	
	Vector3 relativeVelocity;
	
	protected virtual void Start() {
		tform = transform;
		rbody = rigidbody;
		startShipMeshEuler = shipMeshTform.localEulerAngles;
		
		if (centerOfMass) {
			rbody.centerOfMass = centerOfMass.localPosition;
		}
	}
	
	protected virtual void Update() {
		UpdateWaterTrail();
	}
	
	protected virtual void UpdateWaterTrail() {
		if (waterTrail) {
			if (rbody.velocity.magnitude > minSpeedToTrailing) {
				waterTrail.emit = true;
			} else {
				waterTrail.emit = false;
			}
		}
	}
	
	/// <summary>
	/// Tilts only the child mesh toward a target pitch and a roll proportional to steer, easing by
	/// Time.deltaTime each step. The pitch leans back when boosting and forward when reversing. The
	/// body itself is eased back to upright while keeping its yaw.
	/// </summary>
	protected virtual void UpdateRoll() {
		if (boost > 0) {
			shipMeshTform.localRotation = Quaternion.Lerp(shipMeshTform.localRotation,
				Quaternion.Euler(startShipMeshEuler.x-backRoll,startShipMeshEuler.y,startShipMeshEuler.z-(sidewayRoll*(steer*3))),
				Time.deltaTime);
		} else if (boost < 0) {
			shipMeshTform.localRotation = Quaternion.Lerp(shipMeshTform.localRotation,
				Quaternion.Euler(startShipMeshEuler.x+forwardRoll,startShipMeshEuler.y,startShipMeshEuler.z-(sidewayRoll*(steer*3))),
				Time.deltaTime);
		} else {
			shipMeshTform.localRotation = Quaternion.Lerp(shipMeshTform.localRotation,
				Quaternion.Euler(startShipMeshEuler.x,startShipMeshEuler.y,startShipMeshEuler.z-(sidewayRoll*(steer*3))),
				Time.deltaTime);
		}
		tform.rotation = Quaternion.Lerp(tform.rotation,Quaternion.Euler(0,tform.eulerAngles.y,0),Time.deltaTime);
	}
	
	protected virtual void FixedUpdate() {
		
		// This local velocity is shared by sail, steering and drag: z is forward speed and x is
		// sideways slip.
		relativeVelocity = tform.InverseTransformDirection(rbody.velocity);
		
		UpdateSail();
		
		UpdateSteering();
		
		UpdateDrag();
		
		UpdateRoll();
		
		ApplyGravity();
		
	}
	
	protected virtual void UpdateSail() {
		float boostPower = accel*rbody.mass*boost*Time.deltaTime;
		float dragPower = waterFriction*rbody.mass*Time.deltaTime;  
		
		if (rigidbody.velocity.magnitude < maxSpeed) {
			rbody.AddForce(tform.forward*boostPower);
		}
		
		rbody.AddForce(-rbody.velocity.normalized*dragPower*(relativeVelocity.magnitude*0.1f));
	}
	
	protected virtual void UpdateSteering() {
		// The sign of the forward speed flips the turn when moving backwards.
		rbody.AddTorque(Mathf.Sign(relativeVelocity.z)*mobility*(steer*3)*tform.up*Time.deltaTime,ForceMode.Acceleration);
	}
	
	protected virtual void UpdateDrag() {
		rbody.AddForce(-tform.right*relativeVelocity.x*dragMult);
	}
	
	protected virtual void ApplyGravity () {
		float g=0;
        
		if (tform.position.y < waterLevel) {
			// Below the water line the force is depth divided by (waterLevel - |draft|), clamped
			// to 2 to 3 gravities. For example, waterLevel 0, draft 1 and y -1 give 1, which is
			// clamped up to 2. Above the water g stays 0, so no force is added.
			g=Mathf.Abs((waterLevel-tform.position.y)/(waterLevel-Mathf.Abs(draft)));
			g=Mathf.Clamp(g,2,3);
		}
		
		rbody.AddForce(-Physics.gravity*rbody.mass*g);
	}
	
	protected virtual void ApplyGravityPoints() {
        
	}
}
