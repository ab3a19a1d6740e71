/*
 * One card slot: its card, card number and a flip angle. use resets the shared flags, lets the
 * card act through them and empties the slot when the card reports itself used. The flip then
 * starts at 0, and update turns it by 4 per frame until it passes 180 and ends.
 */
using System;

namespace com.welsavio.engine.game.board.cards
{
	public class CollectedCard
	{
		private bool emptySlot = false;
		private int cardName;
		private int rotation;
		private Card card;
		public ChangeAndUsed cau = new ChangeAndUsed();

		public int getCardName()
		{
			return cardName;
		}
		public void copy(CollectedCard copyFrom)
		{
			emptySlot = copyFrom.emptySlot;
			cardName = copyFrom.cardName;
			rotation = copyFrom.rotation;
			card = copyFrom.card;
			cau = copyFrom.cau;
		}
		public void set(int cardName, Card card)
		{
			emptySlot = false;
			this.card = card;
			this.cardName = cardName;
			// -1 means no flip is in progress; draw and update both test for a negative rotation.
			rotation = -1;
		}
		public bool use(com.welsavio.engine.game.audio.SoundEffectsCollection soundEffectsCollection)
		{
			if (emptySlot)
			{
				return false;
			}
			cau.changeState = false;
			cau.used = false;
			card.use(cau, cardName, soundEffectsCollection);
			if (cau.used)
			{
				// The slot is emptied but the used card stays assigned, so the flip that follows
				// still draws its face.
				emptySlot = true;
				rotation = 0;
			}
			// Returns whether the card asked for a state change, which is separate from whether it
			// was consumed.
			return cau.changeState;
		}
		public void draw(int x, int y, int alpha, float scale)
		{
			// The face-down image appears only after the flip has finished; during the flip the
			// card itself is drawn at the current angle.
			if (emptySlot && rotation < 0)
			{
				card.drawFaceDownOnly(x, y, 160, scale);
			}
			else
			{
				card.draw(x, y, alpha, rotation, scale);
			}
		}
		public void update()
		{
			if (rotation >= 0)
			{
				// From 0 it takes 45 updates (0, 4, ..., 176, then 180) before rotation is reset
				// to -1.
				rotation += 4;
				if (rotation >= 180)
				{
					rotation = -1;
				}
			}
		}
		public void clear(Card nullCard)
		{
			emptySlot = true;
			card = nullCard;
			rotation = -1;
		}

		public bool isEmptySlot()
		{
			return emptySlot;
		}

		public String getCardTitle()
		{
			if (emptySlot)
			{
				return "";
			}
			else
			{
				return card.getTitle();
			}
		}
		public String getCardDescription()
		{
			if (emptySlot)
			{
				return "";
			}
			else
			{
				return card.getDescription();
			}
		}

		public void setRotation(int i)
		{
			this.rotation = i;
		}
	}
}
