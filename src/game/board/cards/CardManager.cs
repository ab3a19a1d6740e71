/*
 * Holds the player's collected cards in a fixed pool of 70 reusable slots, where a slot cleared
 * with the collection's nullCard counts as empty. New cards go into the first empty slot. Random
 * draws and the tip and evolution sequences decide which card that is, and the counters for those
 * sequences live in GameDifficultyParameters. Before the cards are viewed, prepareForView closes
 * the gaps, sorts by card name value and records the highest filled index. The update and draw
 * calls use that index to limit a seven-card strip around the selected index.
 */
namespace com.welsavio.engine.game.board.cards {

	public class CardManager {

		public const int MAX_CARDS = 70;

		private CardCollection cardCollection;
		private CollectedCard[] collectedCards = new CollectedCard[MAX_CARDS];
		/// <summary>
		/// Highest filled index from the last prepareForView; it holds 1 until the first view is
		/// prepared.
		/// </summary>
		private int maxCards = 1;
		/// <summary>
		/// Scratch slot that switchCards uses for its three-way copy.
		/// </summary>
		private CollectedCard tmp = new CollectedCard();
		private com.welsavio.engine.game.audio.SoundEffectsCollection soundEffectsCollection;

		public CardManager(com.welsavio.engine.adapters.ResourceAdapter resourceAdapter, com.welsavio.engine.game.audio.SoundEffectsCollection soundEffectsCollection) {
			this.soundEffectsCollection = soundEffectsCollection;
			this.cardCollection = new CardCollection(resourceAdapter);
			for(int i = 0; i < MAX_CARDS; i++) {
				collectedCards[i] = new CollectedCard();
				collectedCards[i].clear(cardCollection.nullCard);
			}
		}

		/// <summary>
		/// Empties every slot and resets the tip counter before adding the starting cards, so the
		/// tip handed out here is tip 1 again.
		/// </summary>
		public void clearCards(){
			for(int i = 0; i < MAX_CARDS; i++) {
				collectedCards[i].clear(cardCollection.nullCard);
			}
			com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards = 0;
			// A new game always starts with the shield card and the first tip card.
			cardCollected(Card.TYPE_SHIELD, Card.GAME);
			cardCollected(getNextTipCard(), Card.INSTANT);
		}

		public void cardCollected(int cardName){
			// -1 asks for a weighted random card. The wings card is swapped for the next evolution
			// card in sequence and the first tip card for the next tip card.
			if(cardName == -1){
				//random
				cardName = cardCollection.randomCard();
				//replace no evolution card
				if(cardName == Card.TYPE_WINGS){
					cardName = getNextEvolveCard();
				}
				if(cardName == Card.TYPE_TIP_1){
					cardName = getNextTipCard();
				}
			}
			// The category is looked up and passed on, but the private overload adds the card
			// without reading it.
			int category = cardCollection.getCategoryFor(cardName);
			cardCollected(cardName, category);
		}

		private int getNextTipCard(){
			// Tip cards come out in order from tip 1 to tip 7. After seven, star boost is given
			// instead.
			com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards++;
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards == 1){
				return Card.TYPE_TIP_1;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards == 2){
				return Card.TYPE_TIP_2;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards == 3){
				return Card.TYPE_TIP_3;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards == 4){
				return Card.TYPE_TIP_4;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards == 5){
				return Card.TYPE_TIP_5;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards == 6){
				return Card.TYPE_TIP_6;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedTipCards == 7){
				return Card.TYPE_TIP_7;
			}
			return Card.TYPE_STAR_BOOST_500;
		}

		private int getNextEvolveCard(){
			// Evolution cards come out in the order wings, pods, lance, tail. After that, berzerk is
			// given.
			com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedEvolutionCards++;
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedEvolutionCards == 1){
				return Card.TYPE_WINGS;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedEvolutionCards == 2){
				return Card.TYPE_PODS;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedEvolutionCards == 3){
				return Card.TYPE_LANCE;
			}
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.collectedEvolutionCards == 4){
				return Card.TYPE_TAIL;
			}
			return Card.TYPE_BERZERK;
		}

		private void cardCollected(int cardName, int category){
			addCard(collectedCards, cardName);
		}

		/// <summary>
		/// Returns whatever the slot's use call reports; index must be within 0 to 69.
		/// </summary>
		public bool cardUsed(int index){
			bool ret = false;
			if(collectedCards[index].use(soundEffectsCollection)){
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Fills the first empty slot in index order; when all 70 slots are full, nothing is
		/// stored.
		/// </summary>
		private void addCard( CollectedCard[] cards, int cardName){
			for(int i = 0; i < MAX_CARDS; i++) {
				if(cards[i].isEmptySlot()){
					cards[i].set(cardName, cardCollection.cards[cardName]);
					return;
				}
			}
		}

		/// <summary>
		/// Updates only the cards from selectedIndex - 3 to selectedIndex + 3 that lie between 0
		/// and the last filled index, so at most seven are updated.
		/// </summary>
		public void updateAllForType(int x, int y, int selectedIndex){
			int max = getMaxFor();
			for(int i = 0; i < 7; i++){
				int card = selectedIndex + i - 3;
				if(card >= 0 && card < MAX_CARDS && card <= max) {
					collectedCards[card].update();
				}
			}
		}

		public void drawAllForType(com.welsavio.engine.game.hud.Font font, int x, int y, int selectedIndex){
			// Here max is a count, one past the last filled index, so the card < max check below
			// covers the same slots as the card <= max check in updateAllForType.
			int max = getMaxFor() + 1;
			// The last filled index is 0 both when there are no cards and when one card sits in
			// slot 0, so slot 0 is also checked before the text is shown.
			if(max <= 1 && collectedCards[0].isEmptySlot()) {
				font.drawCenteredText(640, 360, "no cards found", 0.7f);
				return;
			}
			for(int i = 0; i < 7; i++){
				int card = selectedIndex + i - 3;
				if(card >= 0 && card < MAX_CARDS && card < max) {
					// Cards sit 224 pixels apart and are centred on x: i = 0 lands at x - 672, i =
					// 3 at x and i = 6 at x + 672.
					int ix = x + i * 224 - 672;
					float size = 0.7f;
					int alpha = 160;
					// The middle position is the selected card and is drawn at full size and
					// opacity; its neighbours use size 0.7 and alpha 160.
					if(i == 3){
						size = 1;
						alpha = 255;
					}
					collectedCards[card].draw(ix, y, alpha, size);
				}
			}
		}

		public int getMaxFor(){
			return maxCards;
		}

		public string getTitle(int cardIndex){
			return collectedCards[cardIndex].getCardTitle();
		}

		public string getDescription(int cardIndex){
			return collectedCards[cardIndex].getCardDescription();
		}

		public bool isTimeToDropCard(){
			float treshold = 40;
			if(com.welsavio.engine.game.objecthandling.GameDifficultyParameters.droneType == com.welsavio.engine.game.objecthandling.GameDifficultyParameters.DRONE_CARD_SEAKER){
				treshold = 25;
			}
			// About a 1-in-40 chance per call, or 1-in-25 with the card seaker drone.
			if((int)(Main.math.random() * treshold) == 3){
				return true;
			}
			return false;
		}

		/// <summary>
		/// Order matters: compacting first leaves no empty slots inside the range that sortCards
		/// walks, and maxCards is read after both steps so it matches the final layout.
		/// </summary>
		public void prepareForView(){
			compressCards();
			sortCards();
			maxCards = getMaxIndex();
		}

		/// <summary>
		/// Bubble sort by card name value over slots 0 to the last filled index, repeated until a
		/// pass makes no swap.
		/// </summary>
		private void sortCards(){
			bool sorted = false;
			int max = getMaxIndex();
			if(max < 1) {
				return;
			}
			while(!sorted) {
				sorted = true;
				for(int i = 0; i < max; i++) {
					if(collectedCards[i].getCardName() > collectedCards[i + 1].getCardName()){
						switchCards(collectedCards[i], collectedCards[i + 1]);
						sorted = false;
					}
				}
			}
		}

		private void switchCards(CollectedCard a, CollectedCard b){
			tmp.copy(a);
			a.copy(b);
			b.copy(tmp);
		}

		/// <summary>
		/// Worked case: slots [A, empty, empty, B] give max 4. The first pass shifts at slot 1 and
		/// then finds B after a gap, so it needs another pass. The second pass shifts B into slot
		/// 1, which leaves [A, B, empty, empty].
		/// </summary>
		private void compressCards(){
			bool compressed = false;
			bool outlaw = false;
			int max = getMaxIndex() + 1;
			if(max <= 1){
				return;
			}
			while(!compressed){
				compressed = true;
				outlaw = false;
				for(int i = 0; i < max; i++){
					if(collectedCards[i].isEmptySlot()){
						// Shifts all later cards down over the empty slot and repeats until no
						// card follows a gap.
						copyCards(i, max);
						outlaw = true;
					} else if(outlaw){
						compressed = false;
					}
				}
			}
		}

		private void copyCards(int index, int max){
			for(int i = index; i < max; i++){
				// The last of all slots has nothing after it, so it is emptied instead.
				if(i + 1 < MAX_CARDS) {
					collectedCards[i].copy(collectedCards[i + 1]);
				} else {
					collectedCards[i].clear(cardCollection.nullCard);
				}
			}
		}

		/// <summary>
		/// Returns the last non-empty index, or 0 when all slots are empty. Each call also sets
		/// every slot's rotation to -1, and one prepareForView call runs it three times.
		/// </summary>
		private int getMaxIndex(){
			int ret = 0;
			for(int i = 0; i < collectedCards.Length; i++){
				if(!collectedCards[i].isEmptySlot()){
					ret = i;
				}
				collectedCards[i].setRotation(-1);
			}
			return ret;
		}
	}

}
