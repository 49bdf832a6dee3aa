/*
 * Runs the character shop screen, where the player pages through characters, buys them with coins
 * and upgrades each one's blood and mana before a run. All state lives in PlayerPrefs: the coin
 * balance under GOLD_MINE, the last played id, and per-character keys suffixed with the id for
 * unlock flags, upgrade prices, upgraded stat values and maxed flags. Start loads the last id and
 * seeds prices, and each navigation step reruns the same four refresh methods. PlayGame copies the
 * chosen id and stats into static fields, which survive the scene load that follows.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shopcontroler : Singleton1<Shopcontroler>
{
	public Slider sliderBlood, sliderMana;
	public Image iconPlayer;
	public Sprite[] sprIconPlayer;
	public GameObject ButtonBuy,
	ButtonPlayGame,
	iconLock,
	panelNotEnoughtMoney,
	panelShop,
	panelReward;
	/// <summary>
	/// Currently shown character, counted from 1. It indexes sprIconPlayer as id - 1 and suffixes
	/// every per-character key.
	/// </summary>
	private int id = 1;
	[SerializeField]
	private int isMaKID = 5;
	public Text txtPrice,
	txtCoin,
	txtPriceBlood,
	txtPriceMana,
	txtValueBlood,
	txtValueMana;
	/// <summary>
	/// Not assigned in this class, so it stays null and the unlock key is just the id digits; for
	/// example, id 3 reads key "3".
	/// </summary>
	private string namePlayer;
	/// <summary>
	/// prices is the purchase cost of the shown character, set by PriceCar and charged by BuyCar.
	/// priceBlood and priceMana are the current upgrade costs loaded by SetInitMaxBloodMana.
	/// </summary>
	public int prices,
	priceBlood,
	priceMana;
	private int getCoin;
	/// <summary>
	/// Hand-off values for the game scene; being static, they persist across the scene load in
	/// PlayGame.
	/// </summary>
	public static int idCharacter;
	public float maxBlood, blood, maxMana, mana;
	public static float sentSpeed;
	public static float sentMana;
	public static float sendBlood;

	void Start()
	{
		getCoin = PlayerPrefs.GetInt("GOLD_MINE");
		txtCoin.text = string.Empty + PlayerPrefs.GetInt("GOLD_MINE");

		// Zero means no run has been saved yet, so the free first character is shown.
		if (PlayerPrefs.GetInt("saveplayer1") == 0)
		{
			id = 1;
			txtPrice.text = "Free";
			iconPlayer.sprite = sprIconPlayer[id - 1];
		}
		else
		{
			id = PlayerPrefs.GetInt("saveplayer1");
			txtPrice.text = "Unlocked";
			iconPlayer.sprite = sprIconPlayer[id - 1];
		}
		// Seeds the first upgrade price of 500. The upgrade buttons double it from here.
		if (PlayerPrefs.GetInt("saveMana" + id) == 0)
		{
			PlayerPrefs.SetInt("saveMana" + id, 500);
		}
		if (PlayerPrefs.GetInt("saveBlood" + id) == 0)
		{
			PlayerPrefs.SetInt("saveBlood" + id, 500);
		}
		// PriceCar runs after the txtPrice lines above and overwrites them for the loaded id.
		SetInitMaxBloodMana();
		InitPlayer();
		PriceCar();
		CheckShowHideBuyandPlayButton();
	}

	private void SetInitMaxBloodMana()
	{
		var maxMana = PlayerPrefs.GetInt("maxMana" + id);
		var valueMana = PlayerPrefs.GetInt("saveMana" + id);
		// A maxed flag shows Max and leaves priceMana at its previous value. Otherwise the stored
		// price is shown, reseeded to 500 if it is zero.
		if (maxMana == 1)
		{
			txtPriceMana.text = "Max";
		}
		else if (valueMana == 0)
		{
			priceMana = 500;
			txtPriceMana.text = priceMana.ToString();
			PlayerPrefs.SetInt("saveMana" + id, priceMana);
		}
		else
		{
			priceMana = PlayerPrefs.GetInt("saveMana" + id);
			txtPriceMana.text = priceMana.ToString();
		}

		var maxBlood = PlayerPrefs.GetInt("maxBlood" + id);
		var valueBlood = PlayerPrefs.GetInt("saveBlood" + id);
		if (maxBlood == 1)
		{
			txtPriceBlood.text = "Max";
		}
		else if (valueBlood == 0)
		{
			priceBlood = 500;
			txtPriceBlood.text = priceBlood.ToString();
			PlayerPrefs.SetInt("saveBlood" + id, priceBlood);
		}
		else
		{
			priceBlood = PlayerPrefs.GetInt("saveBlood" + id);
			txtPriceBlood.text = priceBlood.ToString();
		}
	}

	void Update()
	{
		// Re-read every frame, so balance changes that other code writes to PlayerPrefs appear
		// here within a frame.
		getCoin = PlayerPrefs.GetInt("GOLD_MINE");
		if (txtCoin != null)
		{
			txtCoin.text = string.Empty + PlayerPrefs.GetInt("GOLD_MINE");
		}
		// Checked each frame, so the banner is hidden again whenever the noads flag is 1.
		if (PlayerPrefs.GetInt("noads") == 1)
		{
			GameServicesManager.Instance.Admob.HideBanner();
		}
	}

	/// <summary>
	/// A stored float of 0 means the stat was never upgraded, so the base argument is used;
	/// otherwise the upgraded value is used. Maximums and speed always come from the arguments.
	/// Example: id 1 with nothing saved shows blood 2 of 3 and mana 100 of 120.
	/// </summary>
	void InitHeath(float bloodValue, float manaValue, float Max_Blood, float Max_Mana, float speed)
	{
		if (PlayerPrefs.GetFloat("blood" + id) == 0)
		{
			blood = bloodValue;
			maxBlood = Max_Blood;
			sliderBlood.maxValue = maxBlood;
			sliderBlood.value = blood;
			txtValueBlood.text = blood.ToString();

			sendBlood = blood;
		}
		else
		{
			blood = PlayerPrefs.GetFloat("blood" + id);
			maxBlood = Max_Blood;
			sliderBlood.maxValue = maxBlood;
			sliderBlood.value = blood;
			txtValueBlood.text = blood.ToString();

			sendBlood = blood;
		}

		if (PlayerPrefs.GetFloat("mana" + id) == 0)
		{
			mana = manaValue;

			maxMana = Max_Mana;
			sliderMana.maxValue = maxMana;
			sliderMana.value = mana;
			txtValueMana.text = mana.ToString();

			sentMana = mana;
			sentSpeed = speed;
		}
		else
		{
			mana = PlayerPrefs.GetFloat("mana" + id);

			maxMana = Max_Mana;
			sliderMana.maxValue = maxMana;
			sliderMana.value = mana;
			txtValueMana.text = mana.ToString();
			sentMana = mana;
			sentSpeed = speed;
		}
	}

	void InitPlayer()
	{
		// Base stat table, with arguments in the order blood, mana, max blood, max mana, speed. An
		// id outside 1 to 10 leaves every stat unchanged.
		switch (id)
		{
			case 1:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(2, 100, 3, 120, 8);
				break;
			case 2:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(2, 110, 5, 150, 8);
				break;
			case 3:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(3, 120, 6, 170, 8);
				break;
			case 4:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(4, 150, 8, 200, 9);
				break;
			case 5:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(7, 200, 10, 300, 10);
				break;
			case 6:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(10, 250, 15, 450, 10);
				break;
			case 7:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(12, 300, 20, 550, 12);
				break;
			case 8:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(15, 350, 25, 650, 13);
				break;
			case 9:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(50, 500, 100, 850, 15);
				break;
			case 10:
				iconPlayer.sprite = sprIconPlayer[id - 1];
				InitHeath(100, 1000, 500, 5000, 20);
				break;
		}
	}

	public void ButtonNeck()
	{
		if (id >= 1 || id < isMaKID)
		{
			// Wraps past isMaKID back to 1, so with isMaKID 5, id 5 becomes 1. The four calls then
			// rebuild stats, price, upgrade prices and buttons for the new id.
			id++;
			if (id > isMaKID)
			{
				id = 1;
			}
			InitPlayer();
			PriceCar();
			SetInitMaxBloodMana();
			CheckShowHideBuyandPlayButton();
		}
	}

	public void ButtonPrev()
	{
		if (id >= 1 || id == isMaKID)
		{
			// Steps back and wraps below 1 to isMaKID, so id 1 becomes 5 when isMaKID is 5.
			id--;
			if (id < 1)
			{
				id = isMaKID;
			}
			InitPlayer();
			PriceCar();
			SetInitMaxBloodMana();
			CheckShowHideBuyandPlayButton();
		}
	}

	/// <summary>
	/// Fixed purchase price per id, from 1000 for id 2 up to 300000 for id 10. Id 1 always shows
	/// Unlocked and leaves prices as it was. A nonzero unlock flag shows Unlocked instead of the
	/// price.
	/// </summary>
	public void PriceCar()
	{
		switch (id)
		{
			case 1:
				txtPrice.text = "Unlocked";
				break;


			case 2:
				prices = 1000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;

			case 3:
				prices = 3000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;

			case 4:
				prices = 5000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;

			case 5:
				prices = 20000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;

			case 6:
				prices = 50000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;

			case 7:
				prices = 100000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;

			case 8:
				prices = 150000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;
			case 9:
				prices = 200000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;
			case 10:
				prices = 300000;
				if (PlayerPrefs.GetInt(namePlayer + id) == 0)
				{
					txtPrice.text = string.Empty + prices;
				}
				else
				{
					txtPrice.text = "Unlocked";
				}
				break;




		}
	}

	/// <summary>
	/// Id 1 is always playable. Other characters show Buy and the lock until their unlock flag is
	/// nonzero.
	/// </summary>
	void CheckShowHideBuyandPlayButton()
	{
		if (id == 1)
		{
			ButtonBuy.SetActive(false);
			ButtonPlayGame.SetActive(true);
			iconLock.SetActive(false);
		}
		else if (PlayerPrefs.GetInt(namePlayer + id) == 0)
		{
			Debug.Log("Fucking buy");
			ButtonPlayGame.SetActive(false);
			ButtonBuy.SetActive(true);
			iconLock.SetActive(true);
		}
		else
		{
			Debug.Log("Fucking buy 1");
			ButtonPlayGame.SetActive(true);
			ButtonBuy.SetActive(false);
			iconLock.SetActive(false);
		}
	}

	public void BuyCar()
	{
		// Re-reads the stored balance before charging. Example: with 1200 coins and id 2 priced at
		// 1000, 200 coins remain and the unlock flag is set to 1.
		getCoin = PlayerPrefs.GetInt("GOLD_MINE");
		if (getCoin >= prices)
		{
			getCoin -= prices;
			PlayerPrefs.SetInt("GOLD_MINE", getCoin);
			txtCoin.text = string.Empty + getCoin;
			txtPrice.text = "Unlocked";
			PlayerPrefs.SetInt(namePlayer + id, 1);
			ButtonBuy.SetActive(false);
			ButtonPlayGame.SetActive(true);
			iconLock.SetActive(false);
		}
		else
		{
			panelNotEnoughtMoney.SetActive(true);
		}
	}

	public void PlayGame()
	{
		GameServicesManager.Instance.InitAdsGame();

		idCharacter = id;
		// Copies blood and mana again, because upgrades made after InitHeath change these fields
		// but not the static hand-off values.
		sendBlood = blood;
		sentMana = mana;
		// Saved as the last played id, which Start loads the next time the shop opens.
		PlayerPrefs.SetInt("saveplayer1", id);
		SceneManager.LoadScene("EndlessGame");
	}


	public void btnCloseShop()
	{
		panelShop.SetActive(false);
	}

	public void Button10000Coin()
	{
		AllInOne.Instance.inappurchaseGame.Buy10000Coins();
	}

	public void Button50000Coin()
	{
		AllInOne.Instance.inappurchaseGame.Buy50000Coins();
	}

	public void Button300000Coin()
	{
		AllInOne.Instance.inappurchaseGame.Buy300000Coins();
	}

	/// <summary>
	/// Opening the shop also closes the not-enough-money panel.
	/// </summary>
	public void ButtonShop()
	{
		panelShop.SetActive(true);
		panelNotEnoughtMoney.SetActive(false);
	}

	public void ButtonClosePanelNotEnougthMoney()
	{
		panelNotEnoughtMoney.SetActive(false);
	}

	public void ButtonFreeCoin()
	{
		panelNotEnoughtMoney.SetActive(false);
		GameServicesManager.Instance.ShowRewardedVideoGames();
	}

	public void ButtonCloseReward()
	{
		panelReward.SetActive(false);
	}

	/// <summary>
	/// Buys one point of blood for the shown character. Id 1 needs no unlock; other ids must carry
	/// the unlock flag. The cost is the stored price, which then doubles: 500, 1000, 2000. getCoin
	/// is the balance Update re-reads each frame. Example: id 1 starts at blood 2 of 3, so one
	/// upgrade costing 500 reaches 3 and sets the maxed flag and the Max label.
	/// </summary>
	public void btnUpgradeBlood()
	{
		if (id == 1)
		{
			if (getCoin >= PlayerPrefs.GetInt("saveBlood" + id))
			{
				if (sliderBlood.value < maxBlood)
				{
					// A zero stored price falls back to priceBlood as loaded by
					// SetInitMaxBloodMana.
					if (PlayerPrefs.GetInt("saveBlood" + id) == 0)
					{
						getCoin -= priceBlood;
					}
					else
					{
						getCoin -= PlayerPrefs.GetInt("saveBlood" + id);
					}
					PlayerPrefs.SetInt("GOLD_MINE", getCoin);
					txtCoin.text = PlayerPrefs.GetInt("GOLD_MINE") + "";
					int saveBlood = PlayerPrefs.GetInt("saveBlood" + id);
					saveBlood *= 2;
					PlayerPrefs.SetInt("saveBlood" + id, saveBlood);
					txtPriceBlood.text = PlayerPrefs.GetInt("saveBlood" + id) + "";
					blood += 1f;
					// Storing the float makes InitHeath load the upgraded value rather than the
					// base one next time.
					PlayerPrefs.SetFloat("blood" + id, blood);
					sliderBlood.value = PlayerPrefs.GetFloat("blood" + id);
					txtValueBlood.text = PlayerPrefs.GetFloat("blood" + id) + "";
					if (sliderBlood.value >= maxBlood)
					{
						txtPriceBlood.text = "Max";
						PlayerPrefs.SetInt("maxBlood" + id, 1);
					}
				}
				else
				{
					PlayerPrefs.SetInt("maxBlood" + id, 1);
				}

			}
			else
			{
				panelNotEnoughtMoney.SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt(namePlayer + id) == 0)
		{
			Debug.Log("You need unlock this character to upgrade");
		}
		else
		{
			// Same steps as the id 1 branch, reached only for unlocked characters.
			if (getCoin >= PlayerPrefs.GetInt("saveBlood" + id))
			{
				if (sliderBlood.value < maxBlood)
				{
					if (PlayerPrefs.GetInt("saveBlood" + id) == 0)
					{
						getCoin -= priceBlood;
					}
					else
					{
						getCoin -= PlayerPrefs.GetInt("saveBlood" + id);
					}
					PlayerPrefs.SetInt("GOLD_MINE", getCoin);
					txtCoin.text = PlayerPrefs.GetInt("GOLD_MINE") + "";
					var saveBlood = PlayerPrefs.GetInt("saveBlood" + id);
					saveBlood *= 2;
					PlayerPrefs.SetInt("saveBlood" + id, saveBlood);
					txtPriceBlood.text = PlayerPrefs.GetInt("saveBlood" + id) + "";
					blood += 1f;
					PlayerPrefs.SetFloat("blood" + id, blood);
					sliderBlood.value = PlayerPrefs.GetFloat("blood" + id);
					txtValueBlood.text = PlayerPrefs.GetFloat("blood" + id) + "";
					if (sliderBlood.value >= maxBlood)
					{
						txtPriceBlood.text = "Max";
						PlayerPrefs.SetInt("maxBlood" + id, 1);
					}
				}
				else
				{
					PlayerPrefs.SetInt("maxBlood" + id, 1);
				}

			}
			else
			{
				panelNotEnoughtMoney.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Works like btnUpgradeBlood, but adds 10 mana per step. Example: id 1 starts at 100 of 120,
	/// so upgrades costing 500 and then 1000 reach 120 and mark mana as maxed.
	/// </summary>
	public void btnUpgradeMana()
	{
		if (id == 1)
		{
			if (getCoin >= PlayerPrefs.GetInt("saveMana" + id))
			{
				if (sliderMana.value < maxMana)
				{
					if (PlayerPrefs.GetInt("saveMana" + id) == 0)
					{
						getCoin -= priceMana;
					}
					else
					{
						getCoin -= PlayerPrefs.GetInt("saveMana" + id);
					}
					PlayerPrefs.SetInt("GOLD_MINE", getCoin);
					txtCoin.text = PlayerPrefs.GetInt("GOLD_MINE") + "";
					var saveMana = PlayerPrefs.GetInt("saveMana" + id);
					saveMana *= 2;
					PlayerPrefs.SetInt("saveMana" + id, saveMana);
					txtPriceMana.text = PlayerPrefs.GetInt("saveMana" + id) + "";
					mana += 10;

					PlayerPrefs.SetFloat("mana" + id, mana);
					sliderMana.value = PlayerPrefs.GetFloat("mana" + id);
					txtValueMana.text = PlayerPrefs.GetFloat("mana" + id) + "";
					if (sliderMana.value >= maxMana)
					{
						PlayerPrefs.SetInt("maxMana" + id, 1);
						txtPriceMana.text = "Max";
					}
				}
				else
				{
					PlayerPrefs.SetInt("maxMana" + id, 1);
				}

			}
			else
			{
				panelNotEnoughtMoney.SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt(namePlayer + id) == 0)
		{
			Debug.Log("You need unlock this character to upgrade");
		}
		else
		{
			if (getCoin >= PlayerPrefs.GetInt("saveMana" + id))
			{
				if (sliderMana.value < maxMana)
				{
					if (PlayerPrefs.GetInt("saveMana" + id) == 0)
					{
						getCoin -= priceMana;
					}
					else
					{
						getCoin -= PlayerPrefs.GetInt("saveMana" + id);
					}
					PlayerPrefs.SetInt("GOLD_MINE", getCoin);
					txtCoin.text = PlayerPrefs.GetInt("GOLD_MINE") + "";
					var saveMana = PlayerPrefs.GetInt("saveMana" + id);
					saveMana *= 2;
					PlayerPrefs.SetInt("saveMana" + id, saveMana);
					txtPriceMana.text = PlayerPrefs.GetInt("saveMana" + id) + "";
					mana += 10;
					PlayerPrefs.SetFloat("mana" + id, mana);
					sliderMana.value = PlayerPrefs.GetFloat("mana" + id);
					txtValueMana.text = PlayerPrefs.GetFloat("mana" + id) + "";
					if (sliderMana.value >= maxMana)
					{
						PlayerPrefs.SetInt("maxMana" + id, 1);
						txtPriceMana.text = "Max";
					}
				}
				else
				{
					PlayerPrefs.SetInt("maxMana" + id, 1);
				}

			}
			else
			{
				panelNotEnoughtMoney.SetActive(true);
			}
		}
	}
	public void btnBackMenu()
	{
		// Returns to the Home scene without writing the last played id, unlike PlayGame.
		GameServicesManager.Instance.InitAdsGame();
		SceneManager.LoadScene("Home");
	}
}
