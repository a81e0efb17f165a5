// Does the engine's part for two scenes: builds their objects and wires the scripts' fields as the
// scene files would, runs frames, and delivers triggers and button presses. The rules are the scripts'.
using System;
using UnityEngine;

// Recording Menu as the first level gives it index 0 for Application.loadedLevel.
Application.LoadLevel("Menu");
GameObject menu = new GameObject("Menu");
menu.AddComponent<MenuScript>();
menu.AddComponent<Banner>();
// AddComponent has already run Awake when gameId is set, so the id is in place for Start on the
// first frame.
menu.AddComponent<UnityAdsExample>().gameId = "1234567";
Frames(3);
// The menu test expects Play to show the interstitial and load ToHome1, and that load destroys
// every object not kept with DontDestroyOnLoad before the next scene is built.
menu.SendMessage("Play");

GameObject player = new GameObject("Player");
player.tag = "Player";
Collider walker = player.AddComponent<Collider>();
GameObject car = new GameObject("Car");
car.tag = "Target";
Collider driver = car.AddComponent<Collider>();
new GameObject("AI").AddComponent<AIContoller>().player = player;
new GameObject("SaveSystem").AddComponent<SaveSystem>();
GameObject bank = new GameObject("Money");
MoneySave wallet = bank.AddComponent<MoneySave>();
bank.AddComponent<AudioSource>();
money pickup = new GameObject("Pickup").AddComponent<money>();
pickup.obj = bank;
buyMoto shop = new GameObject("Moto").AddComponent<buyMoto>();
shop.obj = bank;
shop.BuyButton = new GameObject("BuyButton");
shop.panel = new GameObject("NotEnoughMoney");
shop.Audio = new GameObject("ShopAudio");
shop.Audio.AddComponent<AudioSource>();
LoadHomeScene door = new GameObject("Door").AddComponent<LoadHomeScene>();
door.tuft = player;
door.level = "ToGym1";
Frames(3);
Console.WriteLine("Money: " + wallet.pox);

// The car's collider has the Target tag; the pickup test expects 1000 added and the pickup gone
// within 0.15 s, inside these three 0.1 s frames.
pickup.gameObject.SendMessage("OnTriggerEnter", driver);
Frames(3);
Console.WriteLine("Car took the pickup. Money: " + wallet.pox + ", pickup left: " + Engine.objects.Contains(pickup.gameObject));

shop.gameObject.SendMessage("OnTriggerEnter", walker);
Console.WriteLine("Player at the shop. Buy button shown: " + shop.BuyButton.activeSelf);
// With 1000 against the 5000 the moto costs in the shop tests, Buy shows the notice and leaves the
// money as it is.
shop.gameObject.SendMessage("Buy");
Console.WriteLine("Buy pressed. Notice shown: " + shop.panel.activeSelf + ", money: " + wallet.pox);
// Twelve 0.1 s frames pass 1.2 s, beyond the one second the notice stays up in the shop test.
Frames(12);
Console.WriteLine("A second later. Notice shown: " + shop.panel.activeSelf);

door.gameObject.SendMessage("OnTriggerEnter", walker);
// Loading ToGym1 destroys the wallet's object, so money is read from PlayerPrefs, which
// MoneySave.Update wrote on the last frame.
Console.WriteLine("Player went through the door. Saved level " + SaveSystem.instance.getLevel() + " at " + SaveSystem.instance.getPos() + ", money: " + PlayerPrefs.GetInt("pox"));

static void Frames(int count)
{
	for (int i = 0; i < count; i++)
		Engine.Frame(0.1f);
}
