/*
 * Builds a bank object holding MoneySave, with pickups and car shops wired to it as a scene would,
 * then drives them by triggers, Buy messages, frames and level loads. The checks cover the 1000
 * each pickup gives, each shop's price and flag, the one-second notice, and how flags kept in
 * PlayerPrefs make pickups and bought cars remove themselves in a later scene.
 */
using System;
using UnityEngine;
using Xunit;

public class MoneyAndShopTests : SceneTest
{
	[Fact]
	public void TheCarTakesEachPickupForAThousand()
	{
		GameObject bank = Bank();
		MoneySave wallet = bank.GetComponent<MoneySave>();
		money first = Make("Pickup").AddComponent<money>();
		first.obj = bank;
		money1 second = Make("Pickup1").AddComponent<money1>();
		second.obj = bank;
		Frames(1);
		Collider car = Body("Target");
		first.gameObject.SendMessage("OnTriggerEnter", Body("Player"));
		Assert.Equal(0, wallet.pox);
		first.gameObject.SendMessage("OnTriggerEnter", car);
		second.gameObject.SendMessage("OnTriggerEnter", car);
		Assert.Equal(2000, wallet.pox);
		// Each pickup class sets its own entry of sum: money the first and money1 the second, as
		// the later-scene test bears out.
		Assert.Equal(new[] { 1, 1 }, wallet.sum);
		Assert.True(bank.GetComponent<AudioSource>().isPlaying);
		// The pickup outlives the first short frame and is gone after the next, so its delayed
		// destroy falls between the two.
		Frames(1, 0.05f);
		Assert.True(Live(first.gameObject));
		Frames(1, 0.1f);
		Assert.False(Live(first.gameObject) || Live(second.gameObject));
	}

	[Fact]
	public void APickupRisesWhileTheCarStays()
	{
		money pickup = Make("Pickup").AddComponent<money>();
		pickup.obj = Bank();
		Frames(1, 0.5f);
		pickup.gameObject.SendMessage("OnTriggerStay", Body("Player"));
		pickup.gameObject.SendMessage("OnTriggerStay", Body("Target"));
		// A new object starts at the origin; the Player stay leaves the pickup there and the
		// Target stay lifts it 6.5 straight up.
		Assert.Equal(new Vector3(0, 6.5f, 0), pickup.transform.position);
	}

	[Fact]
	public void TakenPickupsAndBoughtCarsGoInALaterScene()
	{
		MoneySave wallet = Bank().GetComponent<MoneySave>();
		wallet.pox = 300;
		wallet.sum[1] = 1;
		wallet.ind4 = 1;
		// This frame lets MoneySave.Update write the values to PlayerPrefs, which the new bank
		// reads back in Awake after the load.
		Frames(1);
		Application.LoadLevel("City");
		GameObject bank = Bank();
		money1 pickup = Make("Pickup1").AddComponent<money1>();
		pickup.obj = bank;
		GameObject ship = Shop<buyship>(bank).gameObject;
		GameObject moto = Shop<buyMoto>(bank).gameObject;
		Assert.Equal(300, bank.GetComponent<MoneySave>().pox);
		Frames(2);
		// The money1 pickup and the ship, flagged by sum[1] and ind4, end themselves within two
		// frames; the moto, whose ind1 is still 0, stays.
		Assert.False(Live(ship) || Live(pickup.gameObject));
		Assert.True(Live(moto));
	}

	[Fact]
	public void TheBuyButtonShowsWhileThePlayerIsInside()
	{
		buyMoto shop = Shop<buyMoto>(Bank());
		Frames(1);
		Collider player = Body("Player");
		shop.gameObject.SendMessage("OnTriggerEnter", Body("Target"));
		Assert.False(shop.BuyButton.activeSelf);
		shop.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.True(shop.BuyButton.activeSelf);
		shop.gameObject.SendMessage("OnTriggerExit", player);
		Assert.False(shop.BuyButton.activeSelf);
	}

	[Fact]
	public void TooLittleMoneyShowsTheNoticeForOneSecond()
	{
		GameObject bank = Bank();
		// 4999 is one short of the moto's 5000. The notice shows at once and the money is
		// untouched; the notice hides between 0.5 and 1 s later while the shop stays.
		bank.GetComponent<MoneySave>().pox = 4999;
		buyMoto shop = Shop<buyMoto>(bank);
		Frames(1);
		shop.gameObject.SendMessage("Buy");
		Assert.True(shop.panel.activeSelf);
		Assert.Equal(4999, bank.GetComponent<MoneySave>().pox);
		Frames(1, 0.5f);
		Assert.True(shop.panel.activeSelf);
		Frames(1, 0.5f);
		Assert.False(shop.panel.activeSelf);
		Assert.True(Live(shop.gameObject));
	}

	[Fact]
	public void EnoughMoneyBuysEachCar()
	{
		Buys(Shop<buyMoto>(Bank()), 5000, wallet => wallet.ind1);
		Buys(Shop<buyRetro1>(Bank()), 10000, wallet => wallet.ind2);
		Buys(Shop<buyRetro2>(Bank()), 15000, wallet => wallet.ind3);
		Buys(Shop<buyship>(Bank()), 7000, wallet => wallet.ind4);
	}

	/// <summary>
	/// dynamic lets one helper read obj, panel, Audio and gameObject from any of the four shop
	/// classes by name at run time. The exact price leaves 0, and the shop is gone at once with no
	/// frame between.
	/// </summary>
	static void Buys(dynamic shop, int price, Func<MoneySave, int> flag)
	{
		MoneySave wallet = ((GameObject)shop.obj).GetComponent<MoneySave>();
		wallet.pox = price;
		Frames(1);
		((GameObject)shop.gameObject).SendMessage("Buy");
		Assert.Equal(0, wallet.pox);
		Assert.Equal(1, flag(wallet));
		Assert.True(((GameObject)shop.Audio).GetComponent<AudioSource>().isPlaying);
		Assert.False(((GameObject)shop.panel).activeSelf);
		Assert.False(Live((GameObject)shop.gameObject));
	}

	static T Shop<T>(GameObject bank) where T : MonoBehaviour, new()
	{
		// AddComponent runs Awake before these fields are set; Audio gets an AudioSource so a
		// purchase has one to play.
		T component = Make(typeof(T).Name).AddComponent<T>();
		dynamic shop = component;
		shop.obj = bank;
		shop.BuyButton = Make("BuyButton");
		shop.panel = Make("Panel");
		shop.Audio = Make("Audio");
		((GameObject)shop.Audio).AddComponent<AudioSource>();
		return component;
	}
}
