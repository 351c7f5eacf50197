/*
 * Plays whole runs through the Game helpers. Each test reloads a scene, which resets the host,
 * then clicks buttons, holds pedals with Program.Hold and Program.Release, sets axes and waits
 * simulated seconds before checking speed, position, score, the screen on show and saved
 * PlayerPrefs. Game.OnShow needs exactly one canvas object, so each screen change is checked by
 * its clone name. Traffic comes from the ObstacleManager pool and is placed by hand relative to
 * the player's car, and Game.Output captures console text so that audio lines become checkable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void MenuShowsTheMoneyAndOpensCarSelectionSettingsAndPurchase()
	{
		Game.Load("gameplay");
		// Money is set after the load but before the first step, and the menu shows 700 on that
		// step.
		PlayerPrefs.SetInt("Money", 700);
		Host.Step();
		Assert.Equal("700", Game.Text("Moneytxt"));
		Host.Click("Play");
		Assert.Equal("CarSelection(Clone)", Game.OnShow);
		Host.Click("Moneybtn");
		Assert.Equal("700", Game.Text("Mymoney"));
		// Back returns to whichever screen opened the purchase screen: car selection here, the
		// menu further down.
		Host.Click("Back");
		Assert.Equal("CarSelection(Clone)", Game.OnShow);
		Host.Click("Back");
		Host.Click("Moneybtn");
		Assert.Equal("Purchase(Clone)", Game.OnShow);
		Host.Click("Back");
		Assert.Equal("MenuScreen(Clone)", Game.OnShow);
		Host.Click("Settings");
		Assert.Equal("SettingsScreen(Clone)", Game.OnShow);
		Host.Click("Back");
		Assert.Equal("MenuScreen(Clone)", Game.OnShow);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheAcceleratorDrivesTheRunAndTheHudCameraAndRoadFollow()
	{
		Game.StartRun();
		Assert.Equal("HUDScreen(Clone)", Game.OnShow);
		// The speed text is _fCarSpeed times 4, so 40 km/hr means a run starts at speed 10.
		Assert.Equal("40 km/hr", Game.Text("Speed"));
		// With the obstacle manager off, no traffic can interrupt the acceleration.
		Host.Find("ObstacleManager(Clone)").SetActive(false);
		Program.Hold("accelator");
		Host.Wait(3);
		Program.Release();
		Carmove car = Game.Car;
		// Three seconds of accelerator take the speed from 10 to about 100, near 30 per second.
		Assert.InRange(car._fCarSpeed, 99, 101);
		Assert.Equal((car._fCarSpeed * 4).ToString("0") + " km/hr", Game.Text("Speed"));
		Assert.InRange(float.Parse(Game.Text("Txdistance").Replace("km", "")), car.Distance - 0.1f, car.Distance + 0.1f);
		Assert.True(car.Score > 0);
		Assert.Equal(car.Score.ToString("0"), Game.Text("Myscore"));
		Assert.InRange(Camera.main.transform.position.z - car.transform.position.z, -8.7f, -8.4f);
		Assert.Contains(Host.Objects(), go => go.name.StartsWith("Road") && go.transform.position.z > car.transform.position.z + 100);
		// With the pedal released the speed neither grows nor decays over a second.
		Host.Wait(1);
		Assert.InRange(car._fCarSpeed, 99, 101);
		Program.Hold("accelator");
		Host.Wait(2);
		// Two more seconds at 30 per second would give 160, so reaching exactly 150 shows a cap
		// there.
		Assert.Equal(150, car._fCarSpeed);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheBrakeSlowsTheCarToTenWithItsLightsOnWhileHeld()
	{
		Game.StartRun();
		Carmove car = Game.Car;
		car._fCarSpeed = 40;
		Program.Hold("Brake");
		Assert.True(car.goBrakelight1.activeSelf && car._goSmockTrail2.activeSelf);
		Host.Wait(0.5f);
		// From 40 the brake removes about 15 in half a second, again near 30 per second.
		Assert.InRange(car._fCarSpeed, 24, 26);
		Host.Wait(1);
		// One more second would go below zero, but the speed stops at a floor of 10.
		Assert.Equal(10, car._fCarSpeed);
		Program.Release();
		Host.Step();
		// One step after release the brake light and smoke trail are both off.
		Assert.False(car.goBrakelight1.activeSelf || car._goSmockTrail2.activeSelf);
	}

	[Fact]
	public void SteeringMovesTheCarSidewaysAndLeansTheBody()
	{
		Game.StartRun();
		Carmove car = Game.Car;
		float x = car.transform.position.x;
		Host.SetAxis("Horizontal", 1);
		Host.Wait(1);
		// Full right steering for one second moves the car about 10 units along x.
		Assert.InRange(car.transform.position.x - x, 9.5f, 10.5f);
		Assert.True(car.TimeforAnimation > 0.5f);
		Assert.True(Quaternion.Angle(car.Body.transform.rotation, car.transform.rotation) > 1);
		Host.SetAxis("Horizontal", 0);
		Host.Wait(1);
		// Releasing the axis resets TimeforAnimation to 0 and the body lines up with the car again
		// within a second.
		Assert.Equal(0, car.TimeforAnimation);
		Assert.True(Quaternion.Angle(car.Body.transform.rotation, car.transform.rotation) < 0.1f);
	}

	[Fact]
	public void TheHornSoundsLightsTheHeadLightsAndSendsTrafficAside()
	{
		Game.StartRun();
		Carmove car = Game.Car;
		car.transform.position = new Vector3(-3, -1.25f, car.transform.position.z);
		// The car sits at x -3 and the traffic car at x -5.5, 10 ahead, so the horn has a car in
		// front to push aside.
		GameObject ahead = Game.Traffic(-2.5f, 10);
		Host.Step();
		float x = ahead.transform.position.x;
		string output = Game.Output(() => { Program.Hold("Horn"); Host.Wait(0.3f); });
		Assert.Contains("audio: play horn", output);
		Assert.True(Carmove.BackMove && car._goheadlight1.activeSelf);
		Assert.True(ahead.transform.position.x < x - 0.1f);
		Program.Release();
		// Release turns BackMove and the headlight off at once, without a step.
		Assert.False(Carmove.BackMove || car._goheadlight1.activeSelf);
	}

	[Fact]
	public void TrafficComesAheadAndGoesOncePassed()
	{
		Game.StartRun();
		var manager = Host.Find("ObstacleManager(Clone)").GetComponent<ObstacleManager>();
		Host.Wait(2.5f);
		GameObject traffic = Assert.Single(manager.Vehiclelist);
		// After 2.5 seconds exactly one traffic car is live, spawned 250 to 300 ahead.
		Assert.InRange(traffic.transform.position.z - Game.Car.transform.position.z, 250, 300);
		// Once it is 11 behind the car, one step removes it from Vehiclelist and deactivates it.
		traffic.transform.position = Game.Car.transform.position + new Vector3(4, 0, -11);
		Host.Step();
		Assert.Empty(manager.Vehiclelist);
		Assert.False(traffic.activeSelf);

		// lane by lane, the traffic comes in each of the six lanes
		Game.Car.transform.position += new Vector3(50, 0, 0);
		var seen = new System.Collections.Generic.List<float>();
		for (int i = 0; i < 300; i++, Host.Step())
		{
			// Each of the 300 steps moves the car 21 ahead, so many spawns are sampled.
			Game.Car.transform.position += new Vector3(0, 0, 21);
			seen.AddRange(manager.Vehiclelist.Select(car => car.transform.position.x));
		}
		// Each listed lane x must appear within 0.1 among the sampled traffic positions.
		foreach (float lane in new[] { -6.94f, -4.42f, -1.6f, 1.3f, 3.83f, 6.63f })
			Assert.Contains(seen, x => System.Math.Abs(x - lane) < 0.1f);
	}

	[Fact]
	public void TrafficSteersAwayFromWhatItsSensorsHitAndBlinksAtABarricade()
	{
		Game.StartRun();
		GameObject traffic = Game.Traffic(-7, 60);
		Vector3 start = traffic.transform.position;
		var block = new GameObject("Block");
		block.AddComponent<BoxCollider>();
		// A collider 1 to the right and 5 ahead makes the traffic car steer to lower x within 0.1
		// seconds.
		block.transform.position = start + new Vector3(1, 0, 5);
		Host.Wait(0.1f);
		Assert.True(traffic.transform.position.x < start.x - 0.03f);
		GameObject barricade = Host.Find("Barricade");
		GameObject other = Game.Traffic(0, 0, 1);
		other.transform.position = barricade.transform.position + new Vector3(0, 0, 1);
		Renderer body = other.GetComponent<AiCAr>()._goBody.GetComponent<Renderer>();
		bool blinked = false;
		// Blinking shows as the body renderer being disabled on any of 12 steps.
		for (int i = 0; i < 12; i++, Host.Step()) blinked |= !body.enabled;
		Assert.True(blinked);
	}

	[Fact]
	public void TheRivalCarRunsAhead()
	{
		Game.StartRun();
		Transform rival = Host.Find("Chace_CAr(Clone)").transform;
		float z = rival.position.z;
		Host.Wait(1);
		// The rival moves 19 to 22 units in one second.
		Assert.InRange(rival.position.z - z, 19, 22);
	}

	[Fact]
	public void ANearMissAddsItsBonusAndAFloatingTextThatGoes()
	{
		Game.StartRun();
		Carmove car = Game.Car;
		car._fCarSpeed = 30;
		Host.Step();
		float score = car.Score;
		// Traffic 3 to the side at the car's z counts as a near miss within one step.
		string output = Game.Output(() => { Game.Traffic(3, 0); Host.Step(); });
		Assert.Contains("audio: play near miss", output);
		// The bonus is 100, with up to 1 more from the running score in that step.
		Assert.InRange(car.Score - score, 100, 101);
		GameObject plus = Host.Find("NearMissText(Clone)");
		Assert.Equal("+100", plus.GetComponent<TextMesh>().text);
		Vector3 at = plus.transform.position;
		Host.Wait(0.4f);
		Assert.True(plus.transform.position.y > at.y + 4);
		Host.Wait(0.5f);
		// A destroyed engine object compares equal to null, so the floating text is gone within
		// 0.9 seconds.
		Assert.True(plus == null);
		Assert.Equal("HUDScreen(Clone)", Game.OnShow);
	}

	[Fact]
	public void ACrashAtSpeedEndsTheRunWithTheScoreAndKeepsTheHighScore()
	{
		Game.StartRun();
		Carmove car = Game.Car;
		// At 50 a hit on traffic 6 ahead ends the run, while the next test's 35 only slows the
		// car.
		car._fCarSpeed = 50;
		Host.Wait(1);
		// The banner is shown first so that the game over screen can be seen to hide it.
		CGoogleAdsHelper.Instance.ShowBannerAds(true);
		int interstitials = CGoogleAdsHelper.Instance.InterstitialsShown;
		string output = Game.Output(() => { Game.Traffic(0, 6); Host.Wait(0.2f); });
		Assert.Contains("audio: play crash", output);
		Assert.Equal("GameOverScreen(Clone)", Game.OnShow);
		Assert.False(CGoogleAdsHelper.Instance.IsBannerShown);
		// Game over shows exactly one interstitial.
		Assert.Equal(interstitials + 1, CGoogleAdsHelper.Instance.InterstitialsShown);
		Assert.True(Game.Paused);
		int score = (int)car.Score;
		Assert.True(score > 0);
		Assert.Equal(score.ToString(), Game.Text("Scoretxt"));
		// The first run's score is saved as HighScore2.
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore2"));
		Assert.Equal(0, Game.Count("accelator(Clone)"));
		Host.Click("Retry");
		Assert.Equal("HUDScreen(Clone)", Game.OnShow);
		Host.Wait(0.5f);
		Game.Car._fCarSpeed = 50;
		Game.Traffic(0, 6);
		Host.Wait(0.2f);
		Assert.Equal("GameOverScreen(Clone)", Game.OnShow);
		// The retried run scores less, so YourScore2 takes the new score and HighScore2 keeps the
		// first.
		Assert.True(PlayerPrefs.GetInt("YourScore2") < score);
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore2"));
	}

	[Fact]
	public void ASlowBumpBlinksAndSlowsTheCarButOnTheOncomingSideItEndsTheRun()
	{
		Game.StartRun();
		Carmove car = Game.Car;
		car._fCarSpeed = 35;
		Game.Traffic(0, 6);
		Renderer body = car.Body.GetComponent<Renderer>();
		bool blinked = false;
		for (int i = 0; i < 20; i++, Host.Step()) blinked |= !body.enabled;
		Assert.True(blinked);
		// A bump at 35 keeps the run going and drops the speed to the floor of 10.
		Assert.Equal(10, car._fCarSpeed);
		Assert.Equal("HUDScreen(Clone)", Game.OnShow);
		// Moved 6 left and 20 ahead, a hit ends the run even at this low speed.
		car.transform.position += new Vector3(-6, 0, 20);
		Game.Traffic(0, 2, 1);
		Host.Step();
		Assert.Equal("GameOverScreen(Clone)", Game.OnShow);
	}

	[Fact]
	public void PauseResumeRetryAndBackToTheMenu()
	{
		Game.StartRun();
		int interstitials = CGoogleAdsHelper.Instance.InterstitialsShown;
		Host.Click("Pause");
		Assert.Equal("PauseScreen(Clone)", Game.OnShow);
		// Pausing shows an interstitial as well.
		Assert.Equal(interstitials + 1, CGoogleAdsHelper.Instance.InterstitialsShown);
		Carmove car = Game.Car;
		float z = car.transform.position.z;
		Host.Wait(1);
		// While paused the car does not move at all.
		Assert.Equal(z, car.transform.position.z);
		Host.Click("resume");
		Host.Wait(0.5f);
		Assert.Equal("HUDScreen(Clone)", Game.OnShow);
		// After resume the car covers more than 4 units in half a second.
		Assert.True(car.transform.position.z > z + 4);
		Assert.Equal(1, Game.Count("accelator(Clone)"));
		Host.Click("Pause");
		Host.Click("Retry");
		Host.Wait(0.5f);
		// Retry destroys the old car and spawns a new one near the start, at z 1 to 6.
		Assert.True(car == null);
		Assert.InRange(Game.Car.transform.position.z, 1, 6);
		Assert.Equal(1, Game.Count("accelator(Clone)"));
		Host.Click("Pause");
		Host.Click("Menu");
		Assert.Equal("MenuScreen(Clone)", Game.OnShow);
		// Going to the menu removes both the player car and the accelerator.
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Equal(0, Game.Count("accelator(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SettingsSwitchSoundAndMusicAndGoBackWhereTheyCameFrom()
	{
		Game.StartRun();
		Host.Click("Pause");
		Host.Click("Settings");
		Assert.Equal("On", Game.Text("Musictxt"));
		Host.Click("Music");
		Assert.Equal("Off", Game.Text("Musictxt"));
		// Music off saves 0 under Music and stops the sound handler's AudioSource, and switching
		// it on again plays the menu music.
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.False(SoundHandler.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.Contains("audio: play menu music", Game.Output(() => Host.Click("Music")));
		Host.Click("Sound");
		Assert.Equal("Off", Game.Text("Soundtxt"));
		// With Sound off, the Back click plays no button sound.
		Assert.DoesNotContain("audio: play button", Game.Output(() => Host.Click("Back")));
		Assert.Equal("PauseScreen(Clone)", Game.OnShow);
		// Back is set to 3 both before and after opening settings, and with 3 the Back button
		// leads to the game over screen.
		PlayerPrefs.SetInt("Back", 3);
		Host.Click("Settings");
		PlayerPrefs.SetInt("Back", 3);
		Host.Click("Back");
		Assert.Equal("GameOverScreen(Clone)", Game.OnShow);
	}

	[Fact]
	public void EscapeQuits()
	{
		Game.Load("gameplay");
		Host.Step();
		// The key is read during a step, so one step follows the press.
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(Host.HasQuit);
	}

	[Fact]
	public void TheLoadingScreenSetsUpTheAdsAndLoadsTheGameFiveSecondsLater()
	{
		Game.Load("loading");
		Host.Step();
		Assert.Equal("ca-app-pub-0000000000000000/0000000000", CGoogleAdsHelper.Instance.InterstitialAdUnitId);
		Host.Wait(4.9f);
		Assert.Equal("loading", Host.Scene);
		// The switch from loading to gameplay happens between 4.9 and 5.1 seconds.
		Host.Wait(0.2f);
		Assert.Equal("gameplay", Host.Scene);
		Host.Step();
		Assert.Equal("MenuScreen(Clone)", Game.OnShow);
		// Loading the game leaves Mode saved as 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
	}
}
