/*
 * These tests cover the workshop screen. Rush buttons turn PlayerPrefs timers into gold text,
 * AddGold is called by name, and the player tag constant is checked.
 */
using System;
using UnityEngine;
using Xunit;

public class WorkshopTests : SceneTest
{
	/// <summary>
	/// Label is created first and RushValue second; only RushValue is returned and checked.
	/// </summary>
	static TextMesh Button(CostUpdate.ButtonType type)
	{
		CostUpdate button = Make<CostUpdate>(type.ToString());
		button._Type = type;
		Make<TextMesh>("Label", parent: button.gameObject);
		return Make<TextMesh>("RushValue", parent: button.gameObject);
	}

	static void Timer(string key, double minutes)
	{
		// The timer is stored as the tick count of the UTC time that lies the given number of
		// minutes ahead.
		PlayerPrefs.SetString(key, DateTime.UtcNow.AddMinutes(minutes).Ticks.ToString());
	}

	[Fact]
	public void RushButtonsShowTheGoldThatSkipsTheirTimer()
	{
		WorkshopUIManager workshop = Make<WorkshopUIManager>("workshop");
		workshop._SelectedMissle = 2;
		workshop._SelectedCannon = 1;
		Make<StoreUIManager>("store");
		TextMesh heli = Button(CostUpdate.ButtonType.HELI), bomb = Button(CostUpdate.ButtonType.BOMB);
		TextMesh missle = Button(CostUpdate.ButtonType.MISSLE), cannon = Button(CostUpdate.ButtonType.CANNON);
		Timer("HeliBuy", 12);
		Timer("BombBuy", 7);
		Timer("MissleBuy", 1);
		Timer("MissleUpgrade", 21);
		Timer("CannonBuy", 14);
		Timer("CannonUpgrade", 26);
		// The expected values fit one gold per started five minutes left. Missle2 at 0 uses the
		// 1-minute buy timer, giving 1, and at 1 the 21-minute upgrade, giving 5. Cannon1 at 1
		// uses the 26-minute upgrade, giving 6, and at 0 the 14-minute buy, giving 3.
		PlayerPrefs.SetInt("Missle2", 0);
		PlayerPrefs.SetInt("Cannon1", 1);
		Run(1 / 60f);
		Assert.Equal("3", heli.text);
		Assert.Equal("2", bomb.text);
		Assert.Equal("1", missle.text);
		Assert.Equal("6", cannon.text);
		PlayerPrefs.SetInt("Missle2", 1);
		PlayerPrefs.SetInt("Cannon1", 0);
		Run(1 / 60f);
		Assert.Equal("5", missle.text);
		Assert.Equal("3", cannon.text);
		// The Label text stays null.
		Assert.Null(heli.transform.parent.GetComponentsInChildren<TextMesh>()[0].text);
	}

	[Fact]
	public void AddGoldByNameAddsFiveHundredCoins()
	{
		TestPanel panel = Make<TestPanel>("test panel");
		// The coin count is read first, so coins left over from other tests do not matter; two
		// calls add 500 each.
		int coins = PlayerPrefs.GetInt("Coins");
		panel.Invoke("AddGold", 0);
		panel.Invoke("AddGold", 0);
		Run(1 / 60f);
		Assert.Equal(coins + 1000, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void PlayerTagIsTheScenesPlayerTag()
	{
		Assert.Equal("Player", Constants.TANK3D_TAG_PLAYER);
	}
}
