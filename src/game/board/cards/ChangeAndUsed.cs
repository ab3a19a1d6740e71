/*
 * Groups two public flags, changeState and used, in one object.
 */
namespace com.welsavio.engine.game.board.cards {
	
	
public class ChangeAndUsed {
	public bool changeState;
	public bool used;
}
}
