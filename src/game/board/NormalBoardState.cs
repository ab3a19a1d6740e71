/*
 * Passes each draw and input update of the normal board state straight to the Board it was built
 * with, drawing with the flag set to true.
 */
namespace com.welsavio.engine.game.board {

	public class NormalBoardState : BoardState {

	    private Board board;

		public NormalBoardState(Board board) {
			this.board = board;
		}

		public void draw() {
			this.board.drawNormalBoard(true);
		}

		public void update(com.welsavio.engine.util.InputHelper inputHelper) {
			this.board.normalBoardStateUpdate(inputHelper);
		}

	}
}
