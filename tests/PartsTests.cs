/*
 * Tests components one at a time. Most use Make, which resets the host and builds a bare object
 * with a given position and scale before adding the component, so no scene is loaded. Inputs come
 * from Host axes, keys or direct calls, and a Host.Step runs the component's frame before values
 * are read. The windmill test instead starts a full run to reach the scene's Flywheel.
 */
using UnityEngine;
using Xunit;

// the components that work by themselves, each on an object of its own
public class PartsTests
{
	static T Make<T>(string name, Vector3 position, Vector3 scale) where T : Component
	{
		Host.Reset();
		var go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = scale;
		return go.AddComponent<T>();
	}

	[Fact]
	public void CarphysicsTurnsTheAxesAndSpaceIntoTorqueSteeringAndBrakesAndTurnsTheWheels()
	{
		var car = Make<Carphysics>("Car", Vector3.zero, Vector3.one);
		car.gameObject.AddComponent<Rigidbody>();
		var wheels = new WheelCollider[4];
		var models = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			wheels[i] = new GameObject("Wheel" + i).AddComponent<WheelCollider>();
			models[i] = new GameObject("Model" + i).transform;
		}
		(car.wheelRL, car.wheelRR, car.wheelFL, car.wheelFR) = (wheels[0], wheels[1], wheels[2], wheels[3]);
		(car.wheelRLTrans, car.wheelRRTrans, car.wheelFLTrans, car.wheelFRTrans) = (models[0], models[1], models[2], models[3]);
		Host.SetAxis("Vertical", 1);
		Host.SetAxis("Horizontal", -0.5f);
		wheels[0].rpm = 60;
		Host.Step();
		// Full Vertical input gives the rear wheels 3000 motor torque.
		Assert.Equal(3000, car.wheelRR.motorTorque);
		// Horizontal -0.5 yields a -25 steer angle, so full lock is 50 degrees.
		Assert.Equal(-25, car.wheelFL.steerAngle);
		// An rpm of 60 on the rear left wheel shows as a currentspeed of 11.
		Assert.Equal(11, car.currentspeed);
		Assert.Equal(6, models[0].localEulerAngles.x, 3);
		// The front model's y angle of 335 is the -25 steer angle wrapped into 0 to 360.
		Assert.Equal(335, models[2].localEulerAngles.y, 3);
		Host.PressKey(KeyCode.Space);
		Host.Step();
		// Space applies 100 brake torque and cuts the motor torque to 0, and releasing it clears
		// the brake again.
		Assert.Equal(100, car.wheelFR.brakeTorque);
		Assert.Equal(0, car.wheelRL.motorTorque);
		Host.ReleaseKey(KeyCode.Space);
		Host.Step();
		Assert.Equal(0, car.wheelFR.brakeTorque);
	}

	[Fact]
	public void TheWindmillTurnsItsWheel()
	{
		Game.StartRun();
		Transform flywheel = Host.Find("Flywheel").transform;
		Quaternion before = flywheel.rotation;
		Host.Step();
		Assert.True(Quaternion.Angle(before, flywheel.rotation) > 0.4f);
	}

	[Fact]
	public void ScoringAddsAPointEveryThirtyOneCalls()
	{
		var scoring = Make<Scoring>("Score", Vector3.zero, Vector3.one);
		// The first 30 calls score nothing, the 31st adds 1, and 31 more add the next point.
		for (int i = 0; i < 30; i++) scoring.ScoreAddition();
		Assert.Equal(0, scoring.Score);
		scoring.ScoreAddition();
		Assert.Equal(1, scoring.Score);
		for (int i = 0; i < 31; i++) scoring.ScoreAddition();
		Assert.Equal(2, scoring.Score);
	}

	[Fact]
	public void TheAdjustersFitAnObjectToAScreenWiderThanFourToThree()
	{
		var sprite = Make<AdjustSizeandPosition>("Sprite", new Vector3(3, 1, 0), new Vector3(2, 2, 1));
		sprite._bAdjustSizeAccordingToScreen = sprite._bAdjustPositionAccordingToScreen = true;
		var ui = new GameObject("UI").AddComponent<AdjustSizeandPositionUI>();
		ui.transform.localScale = new Vector3(2, 2, 1);
		ui._bAdjustSizeAccordingToScreenOnlyInX = true;
		Host.Step();
		// On the 16:9 screen, position x goes from 3 to 4 and the scale from 2 to 8/3, both by
		// 16/9 over 4/3, which is 4/3.
		Assert.Equal(new Vector3(4, 1, 0).ToString(), sprite.transform.position.ToString());
		Assert.Equal(new Vector3(8 / 3f, 8 / 3f, 1).ToString(), sprite.transform.localScale.ToString());
		// The UI scales only x, using 1.33 rather than 4/3, and leaves y at 2.
		Assert.Equal(2 * (16 / 9f) / 1.33f, ui.transform.localScale.x, 4);
		Assert.Equal(2, ui.transform.localScale.y);
	}

	[Fact]
	public void TheCameraShakesWhileItsShakeLasts()
	{
		Host.Reset();
		var camera = new GameObject("Main Camera").AddComponent<CamarFollowing>();
		// The first shake prints Shaking, sets mbPause and offsets the camera by less than 0.1.
		Assert.Contains("Shaking", Game.Output(camera.ShakeCamarafunction));
		Assert.True(camera.mbPause);
		Assert.InRange(camera.transform.localPosition.magnitude, 0.0001f, 0.1f);
		for (int i = 0; i < 30; i++) camera.ShakeCamarafunction();
		camera.transform.localPosition = new Vector3(5, 5, 5);
		// After 30 more calls the shake has run out, so a further call prints nothing and leaves
		// localPosition untouched.
		Assert.DoesNotContain("Shaking", Game.Output(camera.ShakeCamarafunction));
		Assert.Equal(new Vector3(5, 5, 5).ToString(), camera.transform.localPosition.ToString());
	}
}
