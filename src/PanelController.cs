/*
 * Runs the in-world action panels for grabbing corpses, the market and home positions. Update
 * checks the shared clicked button for each panel action: it grabs corpses, sells the inventory,
 * saves, buys a home position or opens the home and market menus. It also logs events and shows
 * rating or interstitial prompts. The other methods switch which panel is visible and fill its
 * text from PlayerModel and GameManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelController : MonoBehaviour {
	
	public GameObject grabCorpsePanel;
	public GameObject marketPositionPanel;
	public GameObject homePositionPanel;
	public GameObject homeOwnedPositionPanel;

	public TextMesh marketTotalPriceText;
	public TextMesh marketGetPriceText;
	public TextMesh marketPanelInfoLeftText;
	public TextMesh marketPanelInfoRightText;

	public TextMesh homeOwnedPanelCost;

	void Start() {
		hideAllPanels();
	}
	
	void Update() {
		switch(InputManager.clickedButton) {
			case "GrabCorpseButton":
				Debug.Log("GrabCorpseButton pressed");
				PlayerScript.instance.grabCorpse();

				// The rating dialog is offered only after at least one kill.
				if(!RateUsUtil.isRatingDone() && PlayerModel.instance.killsCount > 0) {
					RateUsUtil.showDialog();
				}

				grabCorpsePanel.SetActive(false);
				break;
			case "SellAllButton":
				Debug.Log("SellAllButton pressed");
				PlayerModel.instance.sellAllInventory();
				refreshMarketPanel();
				// Clearing the goal makes the pause menu stop saying to go to the market.
				GameManager.instance.goalPosition = Vector3.zero;

				NativeController.trackEvent("game_market_sell_all");

				// The rating dialog is shown until it is done, and an interstitial after that.
				if(!RateUsUtil.isRatingDone()) {
					RateUsUtil.showDialog();
				} else {
					NativeController.loadAndShowInterstitial();
				}
				break;
			case "SaveButton":
				Debug.Log("SaveButton pressed");
				
				NativeController.trackEvent("game_home_save");

				PlayerModel.instance.save();
				break;
			case "BuyButton":
				Debug.Log("BuyButton pressed");
				
				NativeController.trackEvent("game_home_buy");

				PlayerScript.instance.buyHomePosition(GameManager.instance.currentHomePosition);
				break;
			case "EnterHomeButton":
				// Only the two enter cases clear clickedButton before opening a menu.
				InputManager.clickedButton = null;
				NativeController.trackEvent("game_home_enter");
				NativeController.loadAndShowInterstitial();
				MenuController<GameMenuController>.instance.openNextMenu("HomeMenu", true);
				break;
			case "EnterMarketButton":
				InputManager.clickedButton = null;
				NativeController.trackEvent("game_market_enter");
				NativeController.loadAndShowInterstitial();
				MenuController<GameMenuController>.instance.openNextMenu("MarketMenu", true);
				break;
		}
	}
	
	/// <summary>
	/// Hides all panels first, so at most one panel is visible afterwards.
	/// </summary>
	public void showButton(GameObject panel) {
		hideAllPanels();
		panel.SetActive(true);
	}
	
	public void hideButton(GameObject panel) {
		panel.SetActive(false);
	}
	
	public void hideAllPanels() {
		grabCorpsePanel.SetActive(false);
		marketPositionPanel.SetActive(false);
		homePositionPanel.SetActive(false);
		homeOwnedPositionPanel.SetActive(false);
	}
	
	/// <summary>
	/// The sale price is read twice, once for each label; the info columns are cleared before they
	/// are rebuilt.
	/// </summary>
	public void refreshMarketPanel() {
		marketTotalPriceText.text = "Total: " + PlayerModel.instance.getInventoryCost().ToString() + "$";
		marketGetPriceText.text = "GET " + PlayerModel.instance.getInventoryCost().ToString() + "$";

		marketPanelInfoLeftText.text = string.Empty;
		marketPanelInfoRightText.text = string.Empty;
		
		if(PlayerModel.instance.inventory.animals.Count > 0) {
			// Groups the inventory by specificationType, summing the count and price of each
			// group.
			Dictionary<string, AnimalCountPrice> animalsNameCount = new Dictionary<string, AnimalCountPrice>();
			foreach(AnimalModel animal in PlayerModel.instance.inventory.animals) {
				if(!animalsNameCount.ContainsKey(animal.specificationType)) {
					animalsNameCount[animal.specificationType] = new AnimalCountPrice();
				}
				animalsNameCount[animal.specificationType].count++;
				animalsNameCount[animal.specificationType].price+= animal.price;
			}

			int i = 0;
			foreach (KeyValuePair<string, AnimalCountPrice> kVP in animalsNameCount) {
				// Groups alternate between the columns. Example: three deer at 100 each and one
				// fox at 50 give "deer x3 = 300$" on the left and "fox x1 = 50$" on the right.
				if(i % 2 == 0) {
					marketPanelInfoLeftText.text+=  kVP.Key + " x" + kVP.Value.count + " = " + kVP.Value.price + "$\n";
				} else {
					marketPanelInfoRightText.text+= kVP.Key + " x" + kVP.Value.count + " = " + kVP.Value.price + "$\n";
				}
				i++;
			}
		}
	}

	class AnimalCountPrice {
		public int count;
		public int price;
	}

	public void refreshHomePanel() {
		// The cost is written only for a home position that is not owned; otherwise the text is
		// left as it was.
		if(!GameManager.instance.currentHomePosition.isOwned) {
			homeOwnedPanelCost.text = GameManager.instance.currentHomePosition.price + "$";
		}
	}
}
