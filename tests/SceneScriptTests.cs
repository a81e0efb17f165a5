/*
 * Checks that scene scripts respond to trigger messages, button messages and elapsed frames as
 * they would in a level. Each test builds bare GameObjects with the SceneTest helpers and fills in
 * the script's public fields. It runs one frame so the script's own setup has happened, then
 * drives the script with SendMessage and Frames. It asserts on active flags, animator bools,
 * transforms, Engine.objects and Engine.log. Frames last one second by default, so frame counts
 * read as seconds.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SceneScriptTests : SceneTest
{
	[Fact]
	public void BoxRunAndWalkPlaceThePlayerAndSwapTheButtons()
	{
		Moves<FitnessBox>("box", "Box", new Vector3(-2.81f, 0.123f, 7.535f));
		Moves<FitnessRun>("run", "Run", new Vector3(2.427f, 0.2616f, 35));
		Moves<FitnessWalk>("walk", "Walk", new Vector3(-5.383f, 0.2616f, 35));
	}

	static void Moves<T>(string press, string flag, Vector3 spot) where T : MonoBehaviour, new()
	{
		Collider player = Body("Player");
		Animator animator = player.gameObject.AddComponent<Animator>();
		T gym = Make("Gym").AddComponent<T>();
		// Going through dynamic lets one method set player, button1 and button2 on three unrelated
		// types by name; a type lacking one of them fails at runtime binding instead of at compile
		// time.
		dynamic fields = gym;
		fields.player = player.gameObject;
		GameObject start = fields.button1 = Make("Start");
		GameObject stop = fields.button2 = Make("Stop");
		Frames(1);
		// Both buttons must be hidden after the first frame, so the trigger that follows is what
		// shows Start.
		Assert.False(start.activeSelf || stop.activeSelf);
		gym.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.True(start.activeSelf);
		gym.gameObject.SendMessage(press);
		Assert.True(animator.GetBool(flag));
		// Position and facing are exact per exercise: box sits at z 7.535, while run and walk
		// share y 0.2616 and z 35 and differ only in x.
		Assert.Equal(spot, player.transform.position);
		Assert.Equal(180f, player.transform.rotation.eulerAngles.y);
		Assert.True(stop.activeSelf);
		Assert.False(start.activeSelf);
		// The lowercase "stop" message ends the exercise, clearing both the flag and the Stop
		// button.
		gym.gameObject.SendMessage("stop");
		Assert.False(animator.GetBool(flag) || stop.activeSelf);
	}

	[Fact]
	public void SaltoClearsItsFlagAfterThreeSeconds()
	{
		Collider player = Body("Player");
		Animator animator = player.gameObject.AddComponent<Animator>();
		FitnessSalto salto = Make("Gym").AddComponent<FitnessSalto>();
		salto.player = player.gameObject;
		salto.button1 = Make("Salto");
		Frames(1);
		salto.gameObject.SendMessage("Salto");
		Assert.True(animator.GetBool("Salto"));
		// The flag survives two one-second frames and is gone after the third, so it clears after
		// more than two and at most three seconds.
		Frames(2);
		Assert.True(animator.GetBool("Salto"));
		Frames(1);
		Assert.False(animator.GetBool("Salto"));
	}

	[Fact]
	public void PromptsShowOnlyWhileTheRightColliderIsInside()
	{
		HorseControl horse = Make("Horse").AddComponent<HorseControl>();
		horse.sit = Make("Sit");
		InOutShip ship = Make("Ship").AddComponent<InOutShip>();
		ship.GetIn = Make("GetIn");
		Frames(1);
		Collider player = Body("Player");
		// The horse answers only to Player and the ship only to HandleTrigger2; each script first
		// gets the other's collider to show it is ignored.
		Collider handle = Body("HandleTrigger2");
		horse.gameObject.SendMessage("OnTriggerEnter", handle);
		ship.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.False(horse.sit.activeSelf || ship.GetIn.activeSelf);
		horse.gameObject.SendMessage("OnTriggerEnter", player);
		ship.gameObject.SendMessage("OnTriggerEnter", handle);
		Assert.True(horse.sit.activeSelf && ship.GetIn.activeSelf);
		horse.gameObject.SendMessage("OnTriggerExit", player);
		ship.gameObject.SendMessage("OnTriggerExit", handle);
		Assert.False(horse.sit.activeSelf || ship.GetIn.activeSelf);
	}

	[Fact]
	public void AnimatorAndAudioSwitchOnAtATrigger()
	{
		GameObject fan = Make("Fan");
		Animator animator = fan.AddComponent<Animator>();
		AudioSource audio = fan.AddComponent<AudioSource>();
		fan.AddComponent<AnimatorON>();
		fan.AddComponent<AudioON>();
		Frames(1);
		Assert.False(animator.enabled || audio.isPlaying);
		// An Untagged collider is enough, so neither script filters on tag.
		fan.SendMessage("OnTriggerEnter", Body("Untagged"));
		Assert.True(animator.enabled && audio.isPlaying);
	}

	[Fact]
	public void TrafficEndsItsUnseenCopyWhenThePlayerIsFarAndBringsItBackNear()
	{
		GameObject player = Driver(new Vector3(100, 0, 0));
		GameObject car = Make("Car");
		Destry2 traffic = Make("Traffic").AddComponent<Destry2>();
		traffic.myRoot = car;
		traffic.myBody = car.AddComponent<Renderer>();
		// Visible on the first frame gives one clone; hidden with the player 100 away removes it;
		// bringing the player to 10 and running two frames gives one back.
		traffic.myBody.isVisible = true;
		Frames(1);
		Assert.Single(Engine.objects, o => o.name == "Car(Clone)");
		traffic.myBody.isVisible = false;
		Frames(1);
		Assert.DoesNotContain(Engine.objects, o => o.name == "Car(Clone)");
		player.transform.position = new Vector3(10, 0, 0);
		Frames(2);
		Assert.Single(Engine.objects, o => o.name == "Car(Clone)");
	}

	[Fact]
	public void InterSpawnsOneCopyOnceThePlayerComesWithinTwenty()
	{
		GameObject player = Driver(new Vector3(25, 0, 0));
		inter spawner = Make("Spawner").AddComponent<inter>();
		spawner.myRoot = Make("Bus");
		spawner.qd = Make("Stop");
		// The distance is measured to qd: from x 25 it is 20 and nothing spawns, from x 24 it is
		// 19 and one clone appears at qd's position.
		spawner.qd.transform.position = new Vector3(5, 0, 0);
		spawner.aa = true;
		Frames(1);
		Assert.DoesNotContain(Engine.objects, o => o.name == "Bus(Clone)");
		player.transform.position = new Vector3(24, 0, 0);
		Frames(2);
		GameObject bus = Assert.Single(Engine.objects, o => o.name == "Bus(Clone)");
		Assert.Equal(new Vector3(5, 0, 0), bus.transform.position);
	}

	/// <summary>
	/// Moving the Player this returns is what changes the outcome in the two traffic tests.
	/// </summary>
	static GameObject Driver(Vector3 position)
	{
		GameObject player = Make("Player");
		player.transform.position = position;
		Make("AI").AddComponent<AIContoller>().player = player;
		return player;
	}

	[Fact]
	public void TimeDownCountsDownAndReloadsTheLevelAtZero()
	{
		Advertisement.ready = true;
		GameObject clock = Make("Clock");
		AudioSource audio = clock.AddComponent<AudioSource>();
		TimeDown time = clock.AddComponent<TimeDown>();
		time.panel3 = Make("Panel");
		// With a start of 12 and one-second frames, the box reads 11 in green after one frame and
		// is red by the third. The panel appears on the eleventh frame with nothing logged yet,
		// and the twelfth shows the ad and reloads City.
		time.timer = 12;
		Frames(1);
		Assert.Equal("11", GUI.boxText);
		Assert.Equal(Color.green, GUI.boxColor);
		Assert.True(audio.isPlaying);
		Frames(2);
		Assert.Equal(Color.red, GUI.boxColor);
		Frames(7);
		Assert.False(time.panel3.activeSelf);
		Frames(1);
		Assert.True(time.panel3.activeSelf);
		Assert.Empty(Engine.log);
		Frames(1);
		Assert.Equal(new[] { "Unity Ads ad shown", "Level loaded: City" }, Engine.log);
	}

	[Fact]
	public void TwelveUnbrokenSecondsInATargetZoneShowTheLossPanel()
	{
		Wasted wasted = LossScreen();
		Collider zone = Body("Target");
		wasted.gameObject.SendMessage("OnTriggerEnter", zone);
		// Eleven seconds inside, then a one-second exit, must not count. After re-entering, twelve
		// frames still leave the panel hidden and the thirteenth shows it.
		Frames(11);
		wasted.gameObject.SendMessage("OnTriggerExit", zone);
		Frames(1);
		wasted.gameObject.SendMessage("OnTriggerEnter", zone);
		Assert.True(wasted.slider.activeSelf);
		Frames(12);
		Assert.False(wasted.losspanel.activeSelf);
		Frames(1);
		Assert.True(wasted.losspanel.activeSelf);
		Assert.False(wasted.slider.activeSelf || wasted.Audio.activeSelf || wasted.Panels.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Besides the panel, the loss hides the other three objects, stops time and logs exactly
		// one interstitial with the unit string as set.
		Assert.Equal(new[] { "AdMob interstitial shown: YOUR_AD_UNIT_ID" }, Engine.log);
	}

	[Fact]
	public void NewGameAndMenuRestoreTimeLoadTheirLevelAndClearSaved()
	{
		SaveSystem save = Make("Save").AddComponent<SaveSystem>();
		foreach (string button in new[] { "NewGame", "Menu" })
		{
			// Each pass marks the save and freezes time, so the button must undo both.
			save.setSaved(true);
			Wasted wasted = LossScreen();
			Time.timeScale = 0;
			wasted.gameObject.SendMessage(button);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(save.isSaved());
		}
		// Substring(14) drops the 14-character "Level loaded: " prefix, leaving ToHome1 for
		// NewGame and ToMenu for Menu.
		Assert.Equal(new[] { "ToHome1", "ToMenu" }, Engine.log.FindAll(line => line.StartsWith("Level")).ConvertAll(line => line.Substring(14)));
		Assert.False(Logged("cut short"));
	}

	/// <summary>
	/// Runs one frame so Wasted's setup is done before callers send triggers or buttons.
	/// </summary>
	static Wasted LossScreen()
	{
		Wasted wasted = Make("Loss").AddComponent<Wasted>();
		wasted.losspanel = Make("LossPanel");
		wasted.slider = Make("Slider");
		wasted.Audio = Make("Audio");
		wasted.Panels = Make("Panels");
		Frames(1);
		return wasted;
	}
}
