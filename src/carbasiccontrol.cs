/*
 * Drives a four-wheel car from two touch buttons and device tilt. Each frame, Update reads touches
 * over the Race and Brake GUI textures into raceValue and brakeValue, which are 0 or 1. It turns
 * those into rear-wheel motor and brake torque, spins and steers the wheel models to match the
 * colliders, sets front steering from the accelerometer, and swaps the back light material. Both
 * values are reset at the start of every frame. The order TouchTest, RaceOrBrakeCheck, then
 * BrakeLightCheck lets torque and light use this frame's input.
 */
using UnityEngine;

public class carbasiccontrol : MonoBehaviour {

	public GameObject Race;
	public GameObject Brake;
	public float raceValue;
	public float brakeValue;
	public float MaxBrakeTorque;
	public float MaxRaceTorque;
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public GameObject WheelFLTransform;
	public GameObject WheelFRTransform;
	public GameObject WheelRLTransform;
	public GameObject WheelRRTransform;
	public GameObject Backlight;
	public Material idle;
	public Material brakelight;
	// Use this for initialization
	void Start ()
	{
		// Start overwrites any inspector values with 500 brake torque and 400 motor torque, used
		// only on the rear wheels.
		MaxBrakeTorque =500f;
		MaxRaceTorque = 400f;
		rigidbody.centerOfMass = new Vector3(0,-1,0);
		// Buttons are looked up by object name, and each needs a guiTexture for the hit tests in
		// TouchTest.
		Race = GameObject.Find("Race");
		Brake = GameObject.Find("Brake");
		raceValue = 0 ;
		brakeValue = 0;


	}
	
	// Update is called once per frame
	void Update () {
		TouchTest();
		RaceOrBrakeCheck();
		// The spin is rpm*60/360 scaled by deltaTime*10: at 120 rpm and a 0.02 s frame, 20 times
		// 0.2 gives 4 degrees this frame.
		WheelFLTransform.transform.Rotate((wheelFL.rpm *60/(360))* Time.deltaTime*10,0,0);
		WheelRLTransform.transform.Rotate((wheelRL.rpm *60/(360))* Time.deltaTime*10,0,0);
		WheelFRTransform.transform.Rotate((wheelFR.rpm *60/(360))* Time.deltaTime*10,0,0);
		WheelRRTransform.transform.Rotate((wheelRR.rpm *60/(360))* Time.deltaTime*10,0,0);



		WheelFLTransform.transform.localEulerAngles = new Vector3(WheelFLTransform.transform.localEulerAngles.x,wheelFL.steerAngle - WheelFLTransform.transform.localEulerAngles.z, WheelFLTransform.transform.localEulerAngles.z);
		WheelFRTransform.transform.localEulerAngles = new Vector3(WheelFRTransform.transform.localEulerAngles.x,wheelFR.steerAngle - WheelFRTransform.transform.localEulerAngles.z, WheelFRTransform.transform.localEulerAngles.z);
		// An x acceleration of 0.5 steers both front colliders 10 degrees; the wheel models above
		// read the angle set in the previous frame.
		wheelFL.steerAngle = 20 * Input.acceleration.x;
		wheelFR.steerAngle = 20 * Input.acceleration.x;
		BrakeLightCheck();

	}

	void TouchTest(){
		// Both buttons start each frame released, so a finger that slides off lets go.
		raceValue = 0;
		brakeValue = 0;


		if (Input.touches.Length <= 0) {
		} else {
			// Only touches over a button count, Race checked first; Stationary touches hold it.
			for(int i =0; i<Input.touchCount; i++){

				// Touches are checked in order, so the last touch over a button decides it, and an
				// Ended touch clears it even while another finger holds it.
				if(Race.guiTexture.HitTest(Input.GetTouch(i).position)){

					if(Input.GetTouch(i).phase == TouchPhase.Began){
						raceValue=1;
					}

					if(Input.GetTouch(i).phase == TouchPhase.Ended){
						raceValue=0;
					}

					if(Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary){
						raceValue=1;
					}

				}
				else if(Brake.guiTexture.HitTest(Input.GetTouch(i).position)){
					
					if(Input.GetTouch(i).phase == TouchPhase.Began){
						brakeValue=1;
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Ended){
						brakeValue=0;
					}
					
					if(Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary){
						brakeValue=1;
						Debug.Log("brake aplied");
					}
				}

			}
			}

	}

	/// <summary>
	/// Motor torque is 400 while Race is held and 0 otherwise; brake torque is 500 or 0 in the same
	/// way.
	/// </summary>
	void RaceOrBrakeCheck(){
		if (raceValue == 1) {
			Debug.Log ("Touch occur for race ");
			wheelRL.motorTorque = (MaxRaceTorque*raceValue);
			wheelRR.motorTorque = (MaxRaceTorque*raceValue);
		}
		 else if(raceValue == 0 || brakeValue == 0) {
			Debug.Log("Race is 0");
			wheelRL.motorTorque = (MaxRaceTorque*raceValue);
			wheelRR.motorTorque = (MaxRaceTorque*raceValue);
			
		}

		if (brakeValue == 1) {
			Debug.Log("brake is touch");
		}
		wheelRL.brakeTorque = MaxBrakeTorque*brakeValue;
		wheelRR.brakeTorque = MaxBrakeTorque*brakeValue;
	}
	void BrakeLightCheck()
	{
		// The brake material shows only while brakeValue is 1.
		if (brakeValue == 0) {
			Backlight.renderer.material = idle;
				} 

		else if (raceValue == 0 && brakeValue == 0) {
			Backlight.renderer.material = idle;
				} 

		else if (brakeValue == 1) {
			Backlight.renderer.material = brakelight;
				} 




	}
}
