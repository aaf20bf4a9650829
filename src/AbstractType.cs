/// <summary>
/// The rules of one kind of hunt. GameManager.startGame creates one and passes it the kill, timer
/// and position events; a type overrides only what it reacts to.
/// </summary>
public abstract class AbstractType {

	public abstract void gameStart();

	public virtual void checkWin() {
	}

	public virtual void addKill() {
	}

	public virtual void timerFinished() {
	}

	public virtual void setupHuntSeason(HuntSeasonModel huntSeason) {
	}

	public virtual void enterPositionEvent() {
	}
}
