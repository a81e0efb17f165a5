/*
 * Covers SaveSystem and the triggers that use it. This includes doors that store a spawn point and
 * load a level, the single instance kept across loads, and the save file under
 * Application.persistentDataPath. It also covers scenes loaded on top of the level and unloaded a
 * frame or two later. Each test builds its objects, sends triggers or calls, then checks
 * SaveSystem's getters, SceneManager.loadedOnTop or Engine.log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests : SceneTest
{
	[Fact]
	public void ADoorStoresTheSpawnAndLoadsItsLevel()
	{
		Advertisement.ready = true;
		Make("Save").AddComponent<SaveSystem>();
		Collider player = Body("Player");
		player.transform.position = new Vector3(1, 2, 3);
		player.transform.rotation = Quaternion.Euler(10, -90, 0);
		LoadHomeScene door = Make("Door").AddComponent<LoadHomeScene>();
		door.tuft = player.gameObject;
		door.level = "ToHorse1";
		Frames(1);
		door.gameObject.SendMessage("OnTriggerEnter", player);
		SaveSystem save = SaveSystem.instance;
		Assert.Equal("ToHorse1", save.getLevel());
		// The stored position is the fixed spawn point for ToHorse1, not where the player stands.
		// The rotation is the y angle -90, read back through eulerAngles as 270.
		Assert.Equal(new Vector3(281.41f, 20, 494.637f), save.getPos());
		Assert.Equal(270f, save.getRot());
		Assert.True(save.isSaved());
		Assert.Equal(new[] { "Unity Ads ad shown", "Level loaded: ToHorse1" }, Engine.log);
	}

	[Fact]
	public void OneSaveSystemSurvivesLoadsAndACopyEndsItself()
	{
		SaveSystem first = Make("Save").AddComponent<SaveSystem>();
		Application.LoadLevel("ToHome1");
		GameObject copy = Make("Save");
		copy.AddComponent<SaveSystem>();
		// The copy made after the load ends its own object in Awake without a frame, while the
		// first instance, kept through the load, stays.
		Assert.Same(first, SaveSystem.instance);
		Assert.True(Live(first.gameObject));
		Assert.False(Live(copy));
	}

	[Fact]
	public void SetPosUsesFixedSpawnPointsElseOffsetsX()
	{
		SaveSystem save = Make("Save").AddComponent<SaveSystem>();
		save.setLevel("ToGarden1");
		save.setPos(new Vector3(10, 5, 3));
		Assert.Equal(new Vector3(637.403f, 20, 443.033f), save.getPos());
		save.setLevel("Park");
		save.setPos(new Vector3(10, 5, 3));
		// Park has no fixed spawn point, so x is raised by 2, from 10 to 12, while y and z stay.
		Assert.Equal(new Vector3(12, 5, 3), save.getPos());
	}

	[Fact]
	public void LoadRestoresWhatSaveWrote()
	{
		// A fresh directory keeps this save file apart from other tests.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		SaveSystem save = Make("Save").AddComponent<SaveSystem>();
		save.setLevel("Park");
		save.setPos(new Vector3(10, 5, 3));
		save.setRot(90);
		save.Save();
		// Level and rotation are changed before Load so that the checks show Load restoring them.
		save.setLevel(null);
		save.setRot(0);
		save.Load();
		Assert.True(save.isSaved());
		Assert.Equal("Park", save.getLevel());
		Assert.Equal(90f, save.getRot());
		// x comes back as 14, two more than the 12 written, while xxHome below yields a fixed
		// point instead.
		Assert.Equal(new Vector3(14, 5, 3), save.getPos());
		save.setLevel("xxHome");
		save.Save();
		save.Load();
		Assert.Equal(new Vector3(841.2722f, 1.210763f, 170.8203f), save.getPos());
	}

	[Fact]
	public void AMissingOrMalformedSaveLeavesSavedFalse()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		SaveSystem save = Make("Save").AddComponent<SaveSystem>();
		save.setSaved(true);
		save.Load();
		Assert.False(save.isSaved());
		// A file cut off in the middle of the JSON must also leave saved false rather than throw.
		File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", "{\"x\":");
		save.setSaved(true);
		save.Load();
		Assert.False(save.isSaved());
	}

	[Fact]
	public void QueuedScenesUnloadOnTheNextFrame()
	{
		SaveSystem save = Make("Save").AddComponent<SaveSystem>();
		SceneManager.LoadSceneAsync("Shop", LoadSceneMode.Additive);
		save.addSceneToUnload("Shop");
		Assert.Single(SceneManager.loadedOnTop);
		// The scene stays loaded after addSceneToUnload and is gone within two frames, unloaded
		// exactly once.
		Frames(2);
		Assert.Empty(SceneManager.loadedOnTop);
		Assert.Single(Engine.log, "Scene unloaded: Shop");
	}

	[Fact]
	public void AdditiveLoadLoadsOnceAndUnloadsOnTheFrameAfterExit()
	{
		Collider car = Body("Target");
		AdditiveLoad trigger = Block("Block2");
		trigger.gameObject.SendMessage("OnTriggerEnter", Body("Player"));
		Assert.Empty(SceneManager.loadedOnTop);
		trigger.gameObject.SendMessage("OnTriggerEnter", car);
		// A second Target entry while the scene is loaded adds nothing, and the Player entry above
		// loaded nothing.
		trigger.gameObject.SendMessage("OnTriggerEnter", car);
		Assert.Equal(new[] { "Block2" }, SceneManager.loadedOnTop);
		trigger.gameObject.SendMessage("OnTriggerExit", car);
		Assert.Single(SceneManager.loadedOnTop);
		Frames(2);
		Assert.Empty(SceneManager.loadedOnTop);
		Assert.Single(Engine.log, "Scene unloaded: Block2");
	}

	[Fact]
	public void TheAirportStaysLoaded()
	{
		Collider car = Body("Target");
		AdditiveLoad trigger = Block("Airport");
		trigger.gameObject.SendMessage("OnTriggerEnter", car);
		// Unlike Block2, Airport is not unloaded after the car leaves.
		trigger.gameObject.SendMessage("OnTriggerExit", car);
		Frames(1);
		Assert.Equal(new[] { "Airport" }, SceneManager.loadedOnTop);
	}

	static AdditiveLoad Block(string scene)
	{
		AdditiveLoad trigger = Make("Trigger").AddComponent<AdditiveLoad>();
		// OpenScene is set after Awake, and the frame runs Start before any trigger.
		trigger.OpenScene = scene;
		Frames(1);
		return trigger;
	}
}
