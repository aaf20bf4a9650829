using UnityEngine;

/// <summary>
/// Charges the player the amount in money, then clears the amounts for the next use. Both Pay
/// overloads check the balance first. On success they deduct the price and show a popup; otherwise
/// they play a fail sound. The fields reset either way.
/// </summary>
public class PaymentController
{
	public enum PaymentCurrency
	{
		MONEY,
		GOLD,
	}

	public int money;
	public int gold;

	public int armory;
	public int aids;

	public void Pay ( )
	{
		if ( PlayerModel.instance.money >= money )
		{
			string priceText = string.Empty;
			string boughtItem = string.Empty;
			if ( money > 0 )
			{
				PlayerModel.instance.reduceMoney(money);
				// A zero price deducts nothing and leaves priceText empty, so the message ends
				// after "spent ".
				priceText = money + "$";
			}

			SoundEffects.playSound(SoundEffects.instance.clicks.buySound);

			if ( boughtItem == string.Empty ) 
			{
				MenuController<MainMenuController>.instance.infoPopup.show ( "PAYMENT SUCCEED" , "You have spent " + priceText ) ;
			}
			else
			{
				MenuController<MainMenuController>.instance.infoPopup.show ( "PAYMENT SUCCEED" , "You have bought " + boughtItem + "\nfor " + priceText ) ;
			}
		}
		else
		{
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClickFail);
			Debug.Log("not possible");
		}
		this.money = 0;
		this.gold = 0;
		this.armory = 0;
		this.aids = 0;
	}

	public void Pay ( string boughtItem )
	{
		// The check is inclusive, so a price equal to the balance is accepted.
		if ( PlayerModel.instance.money >= money )
		{
			string priceText = string.Empty;
			if ( money > 0 )
			{
				PlayerModel.instance.reduceMoney(money);
				priceText = money + "$";
			}

			SoundEffects.playSound(SoundEffects.instance.clicks.buySound);

			MenuController<MainMenuController>.instance.infoPopup.show ( "PAYMENT SUCCEED" , "You have bought " + boughtItem + "\nfor " + priceText ) ;
		}
		else
		{
			SoundEffects.playSound(SoundEffects.instance.clicks.buttonClickFail);
			Debug.Log("not possible");
		}
		this.money = 0;
		this.gold = 0;
	}
}
