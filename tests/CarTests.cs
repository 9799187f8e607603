/*
 * Drives the game scene through Play with touch, frame and contact commands and checks the car's
 * pedals, steering wheel, wheel meshes, fruit score and explosive barrel. Each test starts from
 * Play.Map, so the scene has run no frame yet. Touch coordinates are on the 1280 by 720 screen,
 * and the wheels property gathers all four wheel colliders so that one assertion covers every
 * wheel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests
{
	static CarControlScript car { get { return Play.Get<CarControlScript>("Car"); } }

	static WheelCollider[] wheels { get { return new[] { car.FLC, car.FRC, car.RLC, car.RRC }; } }

	[Fact]
	public void PedalButtonsAreScaledToTheScreensRatio()
	{
		Play.Map();
		Play.Do("frames 1");
		Vector3 scale = GameObject.Find("GasButton").transform.localScale;
		Assert.Equal(0.1f, scale.x);
		// y is stretched by the screen's width over its height: 0.1 × 1280 / 720 ≈ 0.1778,
		// compared to five decimals.
		Assert.Equal(0.1f * 1280 / 720, scale.y, 5);
	}

	[Fact]
	public void PedalsDriveAllFourWheelsAndTheSpeedIsKeptInBounds()
	{
		Play.Map();
		// A touch at 1152, 108 presses the gas pedal and a touch at 960, 108 presses the brake, as
		// the test of both pedals below confirms.
		Play.Do("frames 1", "touch 1 Began 1152 108", "frames 2");
		Assert.All(wheels, w => Assert.Equal((10f, 0f), (w.motorTorque, w.brakeTorque)));
		Play.Do("touch 1 Ended 1152 108", "frames 1", "touch 2 Began 960 108", "frames 2");
		Assert.All(wheels, w => Assert.Equal(-10, w.motorTorque));
		Play.Do("touch 2 Ended 960 108", "frames 1");
		// With no pedal held the motor torque is off and a brake of 8 holds the wheels.
		Assert.All(wheels, w => Assert.Equal((0f, 8f), (w.motorTorque, w.brakeTorque)));

		car.FLC.rpm = car.FRC.rpm = car.RRC.rpm = 0;
		// The expected speed is built from 192, which is the 200 less one WheelCollider.Step with
		// a brake of 8: 6 × 0.5 × 192 × 60 / 1000 = 34.56, which rounds to 35.
		car.RLC.rpm = 200;
		Play.Do("frames 2");
		Assert.Equal(Mathf.Round(6 * 0.5f * 192 * 60 / 1000), car.currentSpeed);
		Assert.Equal(0.2f * 36 / 40 + 1, Play.Get<AudioSource>("Car").pitch, 5);

		// Once the speed is above 40, the held gas pedal gives no torque.
		Play.Do("touch 1 Began 1152 108", "frames 30");
		Assert.True(car.currentSpeed > 40);
		Assert.All(wheels, w => Assert.Equal(0, w.motorTorque));
		Assert.Equal(11, Play.Get<Rigidbody>("Car").velocity.magnitude, 3);

		// Reaching the finish sets a brake of 10000 on every wheel.
		Play.Do("contact FinishPoint Car", "frames 3");
		Assert.All(wheels, w => Assert.Equal(10000, w.brakeTorque));
	}

	[Fact]
	public void BrakeWinsWhenBothPedalsAreHeld()
	{
		Play.Map();
		Play.Do("frames 1", "touch 1 Began 1152 108", "touch 2 Began 960 108", "frames 2");
		Assert.Equal(-1, car.gas);
		Assert.True(car.gasPressed && car.brakePressed);
	}

	[Fact]
	public void TheSteeringWheelTurnsWithTheFingerAndReturnsWhenReleased()
	{
		Play.Map();
		// The finger starts at 146, 230 and moves to 246, 130, which reads as −90. Moving on to
		// 156, 30 leaves the angle at −90, while the front wheels steer 11.25 and the wheel image
		// is drawn rotated 90.
		Play.Do("frames 1", "touch 3 Began 146 230", "frames 1", "touch 3 Moved 246 130", "frames 1");
		Assert.Equal(-90, car.GetAngle(), 3);
		Play.Do("touch 3 Moved 156 30", "frames 2");
		Assert.Equal(-90, car.GetAngle(), 3);
		Assert.Equal(11.25f, car.FLC.steerAngle, 3);
		Assert.Equal(11.25f, car.FRC.steerAngle, 3);
		Assert.Equal(90, Engine.screen.Single(i => i.text == "wheel").rotation, 3);

		// After release the angle eases back: it is −60 after 51 frames and still off zero after
		// 151, and it reaches exactly 0 only at frame 152.
		Play.Do("touch 3 Ended 156 30", "frames 1", "frames 50");
		Assert.Equal(-60, car.GetAngle(), 1);
		Play.Do("frames 100");
		Assert.NotEqual(0, car.GetAngle());
		Play.Do("frames 1");
		Assert.Equal(0, car.GetAngle());
	}

	[Fact]
	public void NearTheWheelsCentreAFingerDoesNotTurnIt()
	{
		Play.Map();
		// The same end point that gave −90 above gives 0 here, once the finger has passed through
		// 156, 130.
		Play.Do("frames 1", "touch 3 Began 146 230", "frames 1", "touch 3 Moved 156 130", "frames 1");
		Assert.Equal(0, car.GetAngle());
		Play.Do("touch 3 Moved 246 130", "frames 1");
		Assert.Equal(0, car.GetAngle());
	}

	[Fact]
	public void WheelMeshesSitOnTheGroundOrHangAndSpinWithTheirColliders()
	{
		Play.Map();
		Play.Do("frames 1", "touch 1 Began 1152 108", "frames 10");
		// On the ground the front-left mesh sits at (−1, 0.5, 1.5) and, under torque, has spun
		// about x. With the car lifted to y 50, the mesh hangs 0.6 below the car's height.
		Assert.Equal("(-1.00, 0.50, 1.50)", car.FL.position.ToString());
		Assert.NotEqual(0, car.FL.localEulerAngles.x);

		car.transform.position = new Vector3(0, 50, 0);
		Play.Do("frames 1");
		Assert.Equal("(-1.00, 49.40, 1.50)", car.FL.position.ToString());
	}

	[Fact]
	public void FruitAddsItsValueAtStartAndEachGroundHitBeforeTheFinishTakesItOff()
	{
		Play.Map();
		Play.Do("frames 1");
		// The score starts at 200, and the two ground hits take 80 off between them. After the
		// finish, a further hit leaves it unchanged.
		GameManagerScript game = Play.Get<GameManagerScript>("GameManager");
		Assert.Equal(200, game.totalScore);
		Play.Do("contact Watermelon Terrain", "contact Orange Terrain");
		Assert.Equal(120, game.totalScore);
		Play.Do("contact FinishPoint Car", "frames 2");
		float score = game.totalScore;
		Play.Do("contact Melon Terrain");
		Assert.Equal(score, game.totalScore);
	}

	[Fact]
	public void TheExplosivePushesWhatIsNearOnceAndIsGone()
	{
		Play.Map();
		Play.Do("frames 1", "contact Explosive Car");
		// The renderer is fetched before the frame, because after that frame GameObject.Find no
		// longer returns the barrel.
		Renderer barrel = Play.Get<Renderer>("Explosive");
		Play.Do("frames 1");
		Assert.False(barrel.enabled);
		Assert.Null(GameObject.Find("Explosive"));
		Assert.Equal(1, Engine.objects.Count(o => o.name == "Explosion(Clone)"));
		Assert.Contains(Engine.objects, o => o.name == "One shot audio" && o.GetComponent<AudioSource>().isPlaying);
		Vector3 car = Play.Get<Rigidbody>("Car").velocity, melon = Play.Get<Rigidbody>("Melon").velocity;
		Assert.True(car.x < 0 && car.z < 0 && melon.x < 0 && melon.z < 0);
	}
}
