/// <summary>
/// Free hunt: no timer and no win, the player hunts and sells as long as he likes.
/// </summary>
public class FreeType : AbstractType {

	public override void gameStart() {
		MenuController<GameMenuController>.instance.showHint("Kill animals and grab their corpses to sell in market");
	}
}
