/*
 * Builds menu, ad and level-changing objects and runs frames so their Start methods run. It then
 * sends button messages or triggers and checks what the scripts did through the lines in
 * Engine.log, mostly compared in full and in order. Several tests rebuild an object halfway
 * because a level load destroys every object not kept with DontDestroyOnLoad.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuAndAdTests : SceneTest
{
	[Fact]
	public void PlayShowsTheLoadedInterstitialAndLoadsTheFirstLevel()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<MenuScript>();
		Frames(1);
		menu.SendMessage("Play");
		// Exactly these two lines in this order: the interstitial is shown before ToHome1 loads.
		Assert.Equal(new[] { "AdMob interstitial shown: INSERT_INTERSTITIAL_AD_UNIT_ID_HERE", "Level loaded: ToHome1" }, Engine.log);
	}

	[Fact]
	public void LinksOpenTheirPagesExitQuitsAndShareSendsTheStoreLink()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<MenuScript>();
		Frames(1);
		menu.SendMessage("Rate");
		menu.SendMessage("MoreGames");
		menu.SendMessage("Exit");
		menu.SendMessage("ShareTo");
		// ShareTo starts nothing by itself; the intent shows up only after the next Frame.
		Assert.False(Logged("Activity started"));
		Frames(1);
		Assert.Equal("Open URL: https://play.google.com/store/apps/details?id=com.example.gtt2", Engine.log[0]);
		Assert.Equal("Open URL: https://play.google.com/store/apps/dev?id=0000000000000000000", Engine.log[1]);
		Assert.Equal("The game quits", Engine.log[2]);
		string intent = Engine.log[3];
		// The line is the Intent's class name followed by its recorded calls. These checks pin the
		// action first, the text extra with the store link, a subject of any value and the type
		// last.
		Assert.StartsWith("Activity started with android.content.Intent setAction(android.intent.action.SEND) ", intent);
		Assert.Contains(" putExtra(android.intent.extra.TEXT, https://play.google.com/store/apps/details?id=com.example.gtt2) ", intent);
		Assert.Contains(" putExtra(android.intent.extra.SUBJECT, ", intent);
		Assert.EndsWith(" setType(text/plain)", intent);
	}

	[Fact]
	public void BannersLoadAtTheTop()
	{
		GameObject ads = Make("Ads");
		ads.AddComponent<Banner>();
		ads.AddComponent<GTTBanner>();
		Frames(1);
		Assert.Equal(new[] { "AdMob banner at Top: INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE", "AdMob banner at Top: INSERT_BANNER_AD_UNIT_ID_HERE" }, Engine.log);
	}

	[Fact]
	public void InterstitialShowsOnlyALoadedAdAndDestroyReleasesIt()
	{
		GameObject ads = Make("Ads");
		ads.AddComponent<Interstitial>();
		Frames(1);
		ads.SendMessage("ShowAd");
		Frames(1);
		ads.SendMessage("ShowAd");
		Frames(1);
		ads.SendMessage("Destroy");
		ads.SendMessage("ShowAd");
		// Three calls give two shows: the ad shown first is loaded again by the second call, and
		// after Destroy the third call finds nothing to show.
		Assert.Equal(2, Engine.log.Count(line => line == "AdMob interstitial shown: INSERT_CITY_INTERSTITIAL_AD_UNIT_ID_HERE"));
	}

	[Fact]
	public void UnityAdsStartWithTheGameId()
	{
		Make("Ads").AddComponent<UnityAdsExample>().gameId = "42";
		Frames(1);
		Assert.Equal(new[] { "Unity Ads initialized: 42" }, Engine.log);
	}

	[Fact]
	public void GoAndExitToCityShowAdMobFirstAndLoadTheirLevel()
	{
		Advertisement.ready = true;
		GameObject buttons = Make("Buttons");
		buttons.AddComponent<Go>();
		Frames(1);
		// Go shows the AdMob interstitial even though Unity Ads report ready.
		buttons.SendMessage("GoTo", "Beach");
		Assert.Equal(new[] { "AdMob interstitial shown: INSERT_INTERSTITIAL_AD_UNIT_ID_HERE", "Level loaded: Beach" }, Engine.log);
		Engine.log.Clear();
		// Loading Beach destroyed the first Buttons object, so ExitToCity goes on a new one.
		buttons = Make("Buttons");
		buttons.AddComponent<ExitToCity>();
		Frames(1);
		buttons.SendMessage("GoTo");
		Assert.Equal(new[] { "AdMob interstitial shown: INSERT_CITY_INTERSTITIAL_AD_UNIT_ID_HERE", "Level loaded: ToCity" }, Engine.log);
	}

	[Fact]
	public void LoadCityTriesUnityAdsFirstAndLoadsOnlyForItsPlayer()
	{
		Advertisement.ready = true;
		LoadCity gate = Gate();
		// A body tagged Player that is not the gate's tuft does nothing; only the tuft's own
		// collider sets the gate off.
		gate.gameObject.SendMessage("OnTriggerEnter", Body("Player"));
		Assert.Empty(Engine.log);
		gate.gameObject.SendMessage("OnTriggerEnter", gate.tuft.GetComponent<Collider>());
		Assert.Equal(new[] { "Unity Ads ad shown", "Level loaded: Harbour" }, Engine.log);
		Engine.log.Clear();
		// With Unity Ads not ready, the same kind of gate falls back to the AdMob interstitial. A
		// new gate is needed because loading Harbour destroyed the old one.
		Advertisement.ready = false;
		gate = Gate();
		gate.gameObject.SendMessage("OnTriggerEnter", gate.tuft.GetComponent<Collider>());
		Assert.Equal(new[] { "AdMob interstitial shown: INSERT_INTERSTITIAL_AD_UNIT_ID_HERE", "Level loaded: Harbour" }, Engine.log);
	}

	static LoadCity Gate()
	{
		LoadCity gate = Make("Gate").AddComponent<LoadCity>();
		gate.tuft = Body("Player").gameObject;
		gate.scene = "Harbour";
		Frames(1);
		return gate;
	}
}
