/*
 * Board state for browsing and using collected cards: draw renders the board, the card strip
 * centred on x and the title and description of the selected card. update handles input: left and
 * right move the selection, the second fire button leaves the state, and the first fire button
 * leaves it only when cardManager reports the card as used. Each step of the selection moves x a
 * card width (224) off 640, and update slides it back 8 pixels per frame, so the strip glides into
 * place.
 */
using com.welsavio.engine.game.board.cards;
using com.welsavio.engine.adapters;
using com.welsavio.engine.util;

namespace com.welsavio.engine.game.board
{
	public class CardState : BoardState
	{
		private CardManager cardManager;
		private Board board;
		private ImageAdapter menuMarker;
		/// <summary>
		/// Horizontal centre of the strip; it rests at 640 and sits off it only while sliding.
		/// </summary>
		private int x = 640;
		private cards.Index cardIndex = new cards.Index();
		public CardState(Board board, CardManager cardManager, ImageAdapter menuMarker)
		{
			this.cardManager = cardManager;
			this.board = board;
			this.menuMarker = menuMarker;
		}
		public void draw()
		{
			this.board.drawNormalBoard(false);
			this.board.boardBackground.draw(0, 0, 0, 224, 0, 0, 255, 255, 255, 2, 2);
			cardManager.drawAllForType(this.board.screenTexts.getFont(), x, 360, cardIndex.index);
			cardManager.updateAllForType(x, 360, cardIndex.index);
			this.board.screenTexts.drawCardHud(menuMarker, cardManager.getTitle(cardIndex.index), cardManager.getDescription(cardIndex.index));
		}
		public void update(InputHelper inputHelper)
		{
			// 224 is a multiple of 8, so x returns to exactly 640 after 28 updates and never
			// oscillates.
			if (x > 640)
			{
				x -= 8;
			}
			if (x < 640)
			{
				x += 8;
			}
			if (inputHelper.buttonUnrepeat[InputHelper.RIGHT])
			{
				rollIndex(1);
			}
			if (inputHelper.buttonUnrepeat[InputHelper.LEFT])
			{
				rollIndex(-1);
			}
			if (inputHelper.buttonUnrepeat[InputHelper.FIREBUTTON2])
			{
				board.changeBoardState();
			}
			if (inputHelper.buttonUnrepeat[InputHelper.FIREBUTTON1])
			{
				if (cardManager.cardUsed(cardIndex.index))
				{
					board.changeBoardState();
				}
			}
		}
		private void rollIndex(int add)
		{
			cardIndex.index += add;
			// The step is kept only if the index stays in 0..69 and does not pass getMaxFor();
			// otherwise it is undone, so pressing left at index 0 leaves both the index and x
			// unchanged.
			if (cardIndex.index >= 0 && cardIndex.index < 70 && cardIndex.index <= cardManager.getMaxFor())
			{
				x = 640 + 224 * add;
			}
			else
			{
				cardIndex.index -= add;
			}
		}
		public void clear()
		{
			cardIndex.index = 0;
			cardManager.clearCards();
		}

		public void prepareForView()
		{
			cardIndex.index = 0;
			cardManager.prepareForView();
		}
	}
}
