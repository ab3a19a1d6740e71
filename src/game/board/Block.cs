/*
 * Block holds one private image field and has an empty constructor.
 */
namespace com.welsavio.engine.game.board {

using com.welsavio.engine.adapters;

public class Block {

	private ImageAdapter blockImage;
	public Block() {
	}

	
}
}
