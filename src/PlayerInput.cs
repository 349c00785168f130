/*
 * Each frame, reads axis values from an InputAxes child and turns the PlayerObject character
 * controller about the world up axis. It pitches that object's Camera child, clamped to ±80
 * degrees, and moves the controller relative to its heading. Start or Spawn must run before
 * Update, because they resolve these children.
 */
using UnityEngine;


public class PlayerInput : MonoBehaviour {

	InputAxes input;

	private float rotationScale = 90.0f;
	private float movementScale = 7.0f;


	public float pitch = 0.0f;

	protected CharacterController pawn;
	protected GameObject camera;



	public Vector3 right;

	public float RotationScale
	{
		get {return rotationScale;}
	}

	public float MovementScale
	{
		get {return movementScale;}
	}

	// Get axes object and pawn object
	void Start () 
	{
		input = transform.Find("PlayerInput").gameObject.GetComponent<InputAxes>();
		pawn = transform.Find ("PlayerObject").gameObject.GetComponent<CharacterController>();
		camera = pawn.transform.Find("Camera").gameObject;
	}

	public void Spawn (Transform t) {
		// Start is called again so the child references exist even if Spawn runs before Unity
		// calls Start.
		Start ();
		pawn.transform.position = t.position;
		pawn.transform.rotation = t.rotation;
	}


	void Update () 
	{

		Vector3 movementVector = new Vector3(input.movementValue.x, 0.0f, input.movementValue.y);
		right = new Vector3(1.0f,0.0f,0.0f);

		//Yaw operations

		Quaternion yaw = Quaternion.AngleAxis(RotationScale*input.rotationValue.x*Time.deltaTime, new Vector3(0.0f,1.0f,0.0f));

		// The direction is rotated by the heading before this frame's yaw is applied, so movement
		// follows the previous facing.
		movementVector= (pawn.transform.rotation*movementVector);

		pawn.transform.Rotate(yaw.eulerAngles);

		right = pawn.transform.rotation*right;
	
		//Pitch operations
		
		pitch += RotationScale*input.rotationValue.y*Time.deltaTime;

		// At 90 degrees per second and full input, pitch reaches either limit in about 0.9
		// seconds.
		if(pitch<-80.0f)
		{pitch = -80.0f;}

		if(pitch>80.0f)
		{pitch = 80.0f;}

		Quaternion pitchRot = Quaternion.AngleAxis(pitch,right);
		camera.transform.rotation = pitchRot*pawn.transform.rotation;

		//Movement operations

		pawn.Move(MovementScale*Time.deltaTime*movementVector);

	}
}
