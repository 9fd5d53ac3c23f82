/*
 * Drives the vehicle scripts (player car, AI car, traffic car, chase camera and small effect
 * scripts) through the scripted engine. Each test wires wheels, tyres and targets by hand, runs
 * frames with mouse, touch, key or tilt input, and asserts on wheel torques, transforms and
 * Engine.log. Car() builds the player car together with its pedal boxes, which are aimed at
 * through the separate hcamera; it runs one 0.1 s frame and then starts the game. PlayerPrefs keys
 * such as fourwheeldrive, steering and steer choose the drive and steering modes, and Wheel()
 * reads the collider behind each wheel transform.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleTests : EngineTest
{
	/// <summary>
	/// Creates count objects named name0, name1 and so on, each holding one new component of type
	/// T.
	/// </summary>
	static T[] Parts<T>(string name, int count) where T : Component =>
		Enumerable.Range(0, count).Select(i => new GameObject(name + i).AddComponent<T>()).ToArray();

	/// <summary>
	/// Reuses MainMenu.Button for a box that has a collider, then moves it to the given world
	/// position.
	/// </summary>
	static GameObject Box(string name, Vector3 position)
	{
		GameObject box = MainMenu.Button(name, 0, 0);
		box.transform.position = position;
		return box;
	}

	/// <summary>
	/// Set by Car(), so tests can aim input at the pedals through the camera that sees them.
	/// </summary>
	Camera hcamera;
	GameObject gas, breakpad, gearlevel;

	CarController Car()
	{
		Cam();
		hcamera = Cam("hcamera", "Untagged");
		(gas, breakpad, gearlevel) = (Box("Gas", new Vector3(0, -5, 40)), Box("Break", new Vector3(0, -5, 40)), Box("Gearlevel", new Vector3(-10, -5, 40)));
		// Clicking the lever plays GearDownAnimation, so both clips are registered.
		UnityEngine.Animation gearAnimation = gearlevel.AddComponent<UnityEngine.Animation>();
		gearAnimation.AddClip("GearDownAnimation", 1);
		gearAnimation.AddClip("GearUpAnimation", 1);
		// These are created so that objects with these names exist when the controller starts.
		new GameObject("Gear_Base");
		new GameObject("gear");
		GameObject car = new GameObject("Car");
		car.AddComponent<Rigidbody>().mass = 1000;
		CarController controller = car.AddComponent<CarController>();
		controller.wheels = Parts<WheelCollider>("Wheel", 4).Select(w => w.transform).ToArray();
		controller.tyre = Parts<Transform>("Tyre", 4);
		controller.frdisks = Parts<Transform>("Disk", 2);
		(controller.lights, controller.steer, controller.Center_of_Mass_Break) = (new GameObject("Lights"), 10, new Vector3(0, 0, 1));
		controller.crashsound = new AudioClip { name = "crash" };
		// The frame runs before isGameStarted(true), so the controller's start-up code has run
		// first.
		Engine.Frame(0.1f);
		controller.isGameStarted(true);
		return controller;
	}

	static WheelCollider Wheel(CarController car, int i) => car.wheels[i].GetComponent<WheelCollider>();

	[Fact]
	public void CarControllerDrivesFromPedalsGearAndSteering()
	{
		// fourwheeldrive = 1 gives motor torque to all four wheels, as the check below expects.
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		CarController car = Car();
		Assert.True(car.carIdle_audio.isPlaying);
		Vector3 onGas = hcamera.WorldToScreenPoint(gas.transform.position), onBreak = hcamera.WorldToScreenPoint(breakpad.transform.position);
		// Through hcamera, the gas pedal projects to screen x = 730.
		Assert.Equal(730, onGas.x, 2);
		Mouse(onGas, true);
		Assert.All(car.wheels, w => Assert.Equal(34.8f, w.GetComponent<WheelCollider>().motorTorque, 3));
		Assert.Equal((10f, 10f), (Wheel(car, 0).steerAngle, car.frdisks[0].localRotation.eulerAngles.y));
		// A press and release away from the pedals cancels drive, so the torque is already 0
		// before the gas itself is released.
		Mouse(new Vector3(400, 400, 0), true);
		Mouse(new Vector3(400, 400, 0), false);
		Assert.Equal(0, Wheel(car, 2).motorTorque);
		Mouse(onGas, false);
		Assert.Equal(0, Wheel(car, 2).motorTorque);
		// Clicking the gear lever plays the down animation and reverses drive, so gas now gives
		// negative torque.
		Click(gearlevel, hcamera);
		Assert.True(gearlevel.animation.IsPlaying("GearDownAnimation"));
		Mouse(onGas, true);
		Assert.Equal(-34.8f, Wheel(car, 3).motorTorque, 3);
		Mouse(onBreak, false);
		Mouse(onBreak, true);
		// Braking gives brake torque 100 with no motor torque and moves the centre of mass to
		// Center_of_Mass_Break.
		Assert.Equal((100f, 0f), (Wheel(car, 1).brakeTorque, Wheel(car, 2).motorTorque));
		Assert.Equal(new Vector3(0, 0, 1), car.rigidbody.centerOfMass);
		Mouse(onBreak, false);

		PlayerPrefs.SetInt("steering", 1);
		// Tilt steering: with steering = 1 and x acceleration 0.25, twenty 0.1 s frames bring the
		// steer angle to 5 when steer is 10.
		Engine.acceleration = new Vector3(0.25f, 0, 0);
		Frames(20, 0.1f);
		Assert.Equal(5, Wheel(car, 1).steerAngle);
		// rpm 100 is 600 degrees per second, and over 0.05 s that turns the tyre by 30 degrees.
		Wheel(car, 0).rpm = 100;
		Engine.Frame(0.05f);
		Assert.Equal(30, car.tyre[0].localRotation.eulerAngles.x, 2);
		Assert.True(car.carIdle_audio.isPlaying);
		Collider wall = new GameObject { tag = "Collider" }.AddComponent<Collider>();
		// A contact with an object tagged Collider plays the crash clip.
		Engine.Message(car.gameObject, "OnCollisionEnter", new Collision { collider = wall, contacts = new[] { new ContactPoint { thisCollider = gas.collider, otherCollider = wall } } });
		Assert.Equal("PlayOneShot crash", Engine.log[^1]);
		car.stopAllSounds();
		Assert.False(car.carIdle_audio.isPlaying);
		// While paused, pressing gas gives full brake torque 1000 and no drive.
		Engine.Message(car.gameObject, "Pause", true);
		Mouse(onGas, true);
		Assert.Equal((1000f, 0f), (Wheel(car, 0).brakeTorque, Wheel(car, 2).motorTorque));
		// Ending the game hides all three pedal objects.
		car.isGameStarted(false);
		Assert.False(gas.activeSelf || breakpad.activeSelf || gearlevel.activeSelf);

		Engine.Reset();
		// On Android the car takes touch input; this time wheel 2 gets torque and wheel 0 gets
		// none.
		Application.platform = RuntimePlatform.Android;
		car = Car();
		Engine.Touch(hcamera.WorldToScreenPoint(gas.transform.position), TouchPhase.Began);
		Engine.Frame(0.1f);
		Assert.Equal((34.8f, 0f), (Wheel(car, 2).motorTorque, Wheel(car, 0).motorTorque), (a, b) => System.Math.Abs(a.Item1 - b.Item1) < 1e-3 && a.Item2 == b.Item2);
		Engine.touches.Clear();
		Engine.Touch(hcamera.WorldToScreenPoint(breakpad.transform.position), TouchPhase.Began);
		Engine.Frame(0.1f);
		// Holding the brake turns the lights on, and the Ended phase turns them off.
		Assert.True(car.lights.activeSelf);
		Assert.Equal(100, Wheel(car, 3).brakeTorque);
		Engine.touches.Clear();
		Engine.Touch(hcamera.WorldToScreenPoint(breakpad.transform.position), TouchPhase.Ended);
		Engine.Frame(0.1f);
		Assert.False(car.lights.activeSelf);
		// After a game-over crash, touching gas no longer drives the wheels.
		Engine.Message(car.gameObject, "SetGameOverWithCrash", true);
		Engine.Touch(hcamera.WorldToScreenPoint(gas.transform.position), TouchPhase.Began);
		Engine.Frame(0.1f);
		Assert.Equal(0, Wheel(car, 2).motorTorque);
	}

	[Fact]
	public void AutoCarDrivesToWaypointsAndBrakesForObstacles()
	{
		PlayerPrefs.SetInt("steer", 27);
		GameObject car = new GameObject("Auto");
		car.AddComponent<Rigidbody>().mass = 1000;
		AutoCarController auto = car.AddComponent<AutoCarController>();
		(auto.wheels, auto.tyre, auto.enginePower) = (Parts<WheelCollider>("Wheel", 4).Select(w => w.transform).ToArray(), Parts<Transform>("Tyre", 4), 100);
		auto.target = Parts<Transform>("Target", 2);
		auto.target[0].position = new Vector3(10, 0, 10);
		// Only target[0] is active at the start, so the car heads for (10, 0, 10), which lies 45
		// degrees to the right.
		auto.target[1].gameObject.SetActive(false);
		Engine.Frame(0.1f);
		Assert.Equal(10, auto.divider);
		// With enginePower 100, each wheel gets torque 60 in the first frame, and the car turns
		// toward the target but not past 45 degrees.
		Assert.All(auto.wheels, w => Assert.Equal(60, w.GetComponent<WheelCollider>().motorTorque, 3));
		Assert.InRange(car.transform.eulerAngles.y, 5, 44);
		// A box 4 units ahead makes every wheel brake at 500 with no drive.
		GameObject wall = Box("Wall", new Vector3(0, 1.5f, 4));
		Engine.Frame(0.1f);
		Assert.True(auto.wheels.All(w => w.GetComponent<WheelCollider>().brakeTorque == 500 && w.GetComponent<WheelCollider>().motorTorque == 0));
		// Each trigger enter moves on to the next waypoint; with two targets the second one wraps
		// back to index 0 with only target[0] active.
		Engine.Message(car, "OnTriggerEnter", wall.collider);
		Assert.False(auto.target[0].gameObject.activeSelf);
		Engine.Message(car, "OnTriggerEnter", wall.collider);
		Assert.True(auto.target[0].gameObject.activeSelf && !auto.target[1].gameObject.activeSelf);
		Assert.Equal(0, auto.waypoint);
	}

	[Fact]
	public void TrafficCarStepsTowardItsWaypointAndStopsForColliders()
	{
		GameObject car = new GameObject("Traffic");
		car.AddComponent<Rigidbody>().mass = 1000;
		waypoints traffic = car.AddComponent<waypoints>();
		(traffic.wheelCollders, traffic.tyres, traffic.target) = (Parts<WheelCollider>("Wheel", 4).Select(w => w.transform).ToArray(), Parts<Transform>("Tyre", 1), Parts<Transform>("Target", 2));
		traffic.target[0].position = new Vector3(0, 0, 100);
		GameObject other = Box("Other", new Vector3(0, 0, 20));
		// The script tags the car traffic, keeps a downward velocity and moves it 0.2 per frame
		// along z, 0.4 after two frames.
		Frames(2);
		Assert.Equal("traffic", car.tag);
		Assert.True(car.rigidbody.velocity.y < 0);
		Assert.Equal(0.4f, car.transform.position.z, 3);
		Assert.Equal(6.1f, traffic.tyres[0].localRotation.eulerAngles.x, 2);
		// Retagging the box ahead as Collider makes the car hold its position and apply brake
		// torque 30.
		other.tag = "Collider";
		Engine.Frame();
		Assert.Equal(0.4f, car.transform.position.z, 3);
		Assert.Equal(30, traffic.wheelCollders[2].GetComponent<WheelCollider>().brakeTorque);
		// Entering a trigger raises waypoint to 1 and hides the target it reached.
		Engine.Message(car, "OnTriggerEnter", other.collider);
		Assert.Equal(1, traffic.waypoint);
		Assert.False(traffic.target[0].gameObject.activeSelf);
	}

	[Fact]
	public void VehicleCameraFollowsBlursAndSwitchesViews()
	{
		VehicleCamera view = null;
		VehicleControl control = null;
		Engine.sceneBuilder = level =>
		{
			control = new GameObject("Target").AddComponent<VehicleControl>();
			view = Cam().gameObject.AddComponent<VehicleCamera>();
			view.gameObject.AddComponent<MotionBlur>().blurAmount = 0;
			(view.target, view.smooth, view.cameraSwitchView) = (control.transform, 0.01f, Parts<Transform>("View", 1));
			view.cameraSwitchView[0].position = new Vector3(7, 7, 7);
		};
		// loadedLevel is set to 5 so that the restart key later reloads level 5.
		Application.loadedLevel = 5;
		Engine.sceneBuilder(5);
		(control.speed, control.curTorque) = (150, control.carSetting.shiftPower);
		Engine.Frame(0.1f);
		Assert.Equal(75, view.camera.fieldOfView);
		Assert.Equal(0.5f, view.GetComponent<MotionBlur>().blurAmount, 3);
		Assert.Equal(5, Vector3.Distance(view.transform.position, new Vector3(0, 1, 0)), 3);
		// A wall on layer 8, included in lineOfSightMask, stands between camera and target and
		// pulls the camera closer than 5.
		Box("Wall", new Vector3(0, 2, -2)).layer = 8;
		view.lineOfSightMask = 1 << 8;
		(control.speed, control.curTorque) = (500, 0);
		Engine.Frame(0.1f);
		Assert.Equal(90, view.camera.fieldOfView);
		Assert.Equal(0.45f, view.GetComponent<MotionBlur>().blurAmount, 3);
		Assert.InRange(Vector3.Distance(view.transform.position, new Vector3(0, 1, 0)), 1, 4);
		// C moves the camera to the fixed switch-view transform at (7, 7, 7).
		Engine.keys.Add(KeyCode.C);
		Engine.Frame();
		Assert.Equal(new Vector3(7, 7, 7), view.transform.position);

		// R reloads level 5, then the two GUI clicks load levels 0 and 1 in that order.
		Engine.keys.Add(KeyCode.R);
		Engine.Frame();
		Engine.Click(new Vector3(70, 114, 0));
		Engine.Click(new Vector3(170, 114, 0));
		Assert.Equal(new[] { "LoadLevel 5", "LoadLevel 0", "LoadLevel 1" }, Engine.log.Where(e => e.StartsWith("LoadLevel")));
	}

	[Fact]
	public void HandbrakeDestroysItselfAtStart()
	{
		VehicleControl control = new GameObject("Car").AddComponent<VehicleControl>();
		Handbrake handbrake = new GameObject("Handbrake").AddComponent<Handbrake>();
		handbrake.Handbrakes = new Texture2D(100, 100) { name = "handbrake" };
		// Handbrake draws its texture exactly once and is destroyed within two frames, so a later
		// touch at its spot leaves brake off.
		Frames(2);
		Assert.True(handbrake == null);
		Assert.Single(Engine.log, "DrawTexture handbrake");
		Engine.Touch(new Vector2(720, 200), TouchPhase.Began);
		Engine.Frame();
		Assert.False(control.brake);
	}

	[Fact]
	public void PivotSpinnerLookAndLightControl()
	{
		Pivotrotate pivot = new GameObject().AddComponent<Pivotrotate>();
		// SetcameraFlag turns the pivot 180 degrees about y, and SetCameraFlagfront resets it to
		// no rotation.
		pivot.SetcameraFlag();
		Assert.Equal(180, pivot.transform.localRotation.eulerAngles.y, 3);
		pivot.SetCameraFlagfront();
		Assert.Equal(Quaternion.Euler(0, 0, 0), pivot.transform.localRotation);
		CarRotationScript spinner = new GameObject().AddComponent<CarRotationScript>();
		Look look = new GameObject().AddComponent<Look>();
		look.cam = Cam();
		look.cam.transform.position = new Vector3(10, 0, 0);
		Light light = new GameObject().AddComponent<Light>();
		light.gameObject.AddComponent<Lightcontrol>();
		// After ten frames the spinner is at 350 degrees, Look faces along +x toward the camera,
		// and the light starts at 0.01 intensity; after 1000 more frames it reaches 0.9.
		Frames(10);
		Assert.Equal(350, spinner.transform.eulerAngles.y, 3);
		Assert.Equal(0, Vector3.Distance(new Vector3(1, 0, 0), look.transform.forward), 4);
		Assert.Equal(0.01f, light.intensity, 4);
		Frames(1000);
		Assert.Equal(0.9f, light.intensity, 2);
	}
}
