namespace com.welsavio.engine.game.board.cards {

	/// <summary>
	/// Builds the cards and their weighted draw ranges. Categories are 0 instant, 1 board and 2
	/// game.
	/// </summary>
	public class CardCollection {
		
		/// <summary>
		/// randomCard scans ids 0..26, so every id in that range must be assigned; the arrays have
		/// room for 30.
		/// </summary>
		private const double NUMBER_OF_CARDS = 27;
		private const double NUMBER_OF_CATEGORIES = 3;

		public Card nullCard;
		public Card[] cards = new Card[30];
		public int[] cardCategories = new int[30];

		public CardCollection(com.welsavio.engine.adapters.ResourceAdapter resourceAdapter) {
			com.welsavio.engine.adapters.ImageAdapter left = resourceAdapter.loadImage(Main.resdir + "/card/face_down.png", false);
			com.welsavio.engine.adapters.ImageAdapter rightGame = resourceAdapter.loadImage(Main.resdir + "/card/game_bkg.png", false);
			com.welsavio.engine.adapters.ImageAdapter rightBoard = resourceAdapter.loadImage(Main.resdir + "/card/board_bkg.png", false);
			com.welsavio.engine.adapters.ImageAdapter rightInstant = resourceAdapter.loadImage(Main.resdir + "/card/instant_bkg.png", false);

			// setProbability appears to give each card the next range of the running sum, so the
			// order of these calls decides which numbers map to which card. The weights add up to
			// 100, matching the 0..100 roll in randomCard.
			int sum = 0;
			com.welsavio.engine.adapters.ImageAdapter image;
			image = resourceAdapter.loadImage(Main.resdir + "/card/star_bomb.png", false);
			this.cards[11] = new Card("smart bomb", "fires off a bomb just before you get hit", left, rightGame, image);
			cardCategories[11] = 2; //game
			sum = this.cards[11].setProbability(sum, 3);
			image = resourceAdapter.loadImage(Main.resdir + "/card/button_a.png", false);
			this.cards[9] = new Card("autofire", "forces the stage to have just one button type", left, rightGame, image);
			cardCategories[9] = 2; //game
			sum = this.cards[9].setProbability(sum, 2);
			image = resourceAdapter.loadImage(Main.resdir + "/card/berzerk.png", false);
			this.cards[13] = new Card("berzerk", "makes you overcharged and reckless", left, rightGame, image);
			cardCategories[13] = 2; //game
			sum = this.cards[13].setProbability(sum, 3);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone.png", false);
			this.cards[19] = new Card("drone", "you will be accompanied by a fire drone", left, rightGame, image);
			cardCategories[19] = 2; //game
			sum = this.cards[19].setProbability(sum, 7);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone_3.png", false);
			this.cards[17] = new Card("twins", "you will have double the help", left, rightGame, image);
			cardCategories[17] = 2; //game
			sum = this.cards[17].setProbability(sum, 5);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone_2.png", false);
			this.cards[16] = new Card("card seaker", "your chances of finding a card is doubled", left, rightGame, image);
			cardCategories[16] = 2; //game
			sum = this.cards[16].setProbability(sum, 7);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone_4.png", false);
			this.cards[18] = new Card("bullet magnet", "enemies will fire at the drone instead of at you", left, rightGame, image);
			cardCategories[18] = 2; //game
			sum = this.cards[18].setProbability(sum, 3);
			image = resourceAdapter.loadImage(Main.resdir + "/card/pink.png", false);
			this.cards[10] = new Card("pink", "only star generating bullets will appear", left, rightGame, image);
			cardCategories[10] = 2; //game
			sum = this.cards[10].setProbability(sum, 2);
			image = resourceAdapter.loadImage(Main.resdir + "/card/paralyze.png", false);
			this.cards[12] = new Card("paralyze", "only half of the enemy bullets will be fired", left, rightGame, image);
			cardCategories[12] = 2; //game
			sum = this.cards[12].setProbability(sum, 4);
			image = resourceAdapter.loadImage(Main.resdir + "/card/wings.png", false);
			this.cards[1] = new Card("evolve", "an extra set of feathers", left, rightGame, image);
			cardCategories[1] = 2; //game
			sum = this.cards[1].setProbability(sum, 3);
			image = resourceAdapter.loadImage(Main.resdir + "/card/laser.png", false);
			this.cards[2] = new Card("evolve", "a set of laser pods", left, rightGame, image);
			cardCategories[2] = 2; //game
			// A weight of 0 keeps this card out of random draws; it is only reached through
			// getNextEvolveCard.
			sum = this.cards[2].setProbability(sum, 0);
			image = resourceAdapter.loadImage(Main.resdir + "/card/lance.png", false);
			this.cards[4] = new Card("evolve", "a lance expansion", left, rightGame, image);
			cardCategories[4] = 2; //game
			sum = this.cards[4].setProbability(sum, 0);
			image = resourceAdapter.loadImage(Main.resdir + "/card/tail.png", false);
			this.cards[3] = new Card("evolve", "a tail expansion", left, rightGame, image);
			cardCategories[3] = 2; //game
			sum = this.cards[3].setProbability(sum, 0);
			image = resourceAdapter.loadImage(Main.resdir + "/card/shield_max_up.png", false);
			this.cards[14] = new Card("shield", "shield can take 3 hits", left, rightGame, image);
			cardCategories[14] = 2; //game
			sum = this.cards[14].setProbability(sum, 6);
			image = resourceAdapter.loadImage(Main.resdir + "/card/shield_5.png", false);
			this.cards[15] = new Card("star shield", "shield can take 5 hits", left, rightGame, image);
			cardCategories[15] = 2; //game
			sum = this.cards[15].setProbability(sum, 4);
			image = resourceAdapter.loadImage(Main.resdir + "/card/board_bomb.png", false);
			this.cards[6] = new Card("orbital nuke", "nukes a small area around the board cursor", left, rightBoard, image);
			cardCategories[6] = 1; //board
			sum = this.cards[6].setProbability(sum, 3);
			image = resourceAdapter.loadImage(Main.resdir + "/card/map.png", false);
			this.cards[7] = new Card("map", "reveals a part of the map around the board cursor", left, rightBoard, image);
			cardCategories[7] = 1; //board
			sum = this.cards[7].setProbability(sum, 5);
			image = resourceAdapter.loadImage(Main.resdir + "/card/key.png", false);
			this.cards[0] = new Card("key", "makes your brothers hideout reachable", left, rightBoard, image);
			cardCategories[0] = 1; //board
			// The key has weight 0, so it never comes from a random draw.
			sum = this.cards[0].setProbability(sum, 0);
			image = resourceAdapter.loadImage(Main.resdir + "/card/life_up.png", false);
			this.cards[8] = new Card("life up", "awards one extra life", left, rightInstant, image);
			cardCategories[8] = 0; //instant
			sum = this.cards[8].setProbability(sum, 4);
			image = resourceAdapter.loadImage(Main.resdir + "/card/star_boost.png", false);
			this.cards[5] = new Card("star boost", "adds 500 experience", left, rightInstant, image);
			cardCategories[5] = 0; //instant
			// The largest weight, 30, so star boost is the most common draw and also the fallback
			// in randomCard.
			sum = this.cards[5].setProbability(sum, 30);
			image = resourceAdapter.loadImage(Main.resdir + "/card/tip.png", false);
			this.cards[20] = new Card("tip 1", "hit area with shield is larger than without", left, rightInstant, image);
			this.cards[21] = new Card("tip 2", "enemies cannot hurt you", left, rightInstant, image);
			this.cards[22] = new Card("tip 3", "star combos gives double experience", left, rightInstant, image);
			this.cards[23] = new Card("tip 4", "key cards unlock your nemesis", left, rightInstant, image);
			this.cards[24] = new Card("tip 5", "make sure to level up", left, rightInstant, image);
			this.cards[25] = new Card("tip 6", "true fight only when fully evolved", left, rightInstant, image);
			this.cards[26] = new Card("tip 7", "there are four evolution cards", left, rightInstant, image);
			cardCategories[20] = 0; //instant
			cardCategories[21] = 0; //instant
			cardCategories[22] = 0; //instant
			cardCategories[23] = 0; //instant
			cardCategories[24] = 0; //instant
			cardCategories[25] = 0; //instant
			cardCategories[26] = 0; //instant
			// Only tip 1 can be drawn, with weight 5. CardManager then replaces it with the next
			// tip in sequence.
			sum = this.cards[20].setProbability(sum, 5);
			sum = this.cards[21].setProbability(sum, 0);
			sum = this.cards[22].setProbability(sum, 0);
			sum = this.cards[23].setProbability(sum, 0);
			sum = this.cards[24].setProbability(sum, 0);
			sum = this.cards[25].setProbability(sum, 0);
			sum = this.cards[26].setProbability(sum, 0);
			// Placeholder for empty slots; it has no face image.
			this.nullCard = new Card("", "", left, null, null);
		}

		public int randomCard(){
			// The roll is truncated to a whole number before matching. If nothing matches, the
			// result falls back to star boost (5).
			double diceShoot = Main.math.random() * 100.0;
			for(int i = 0; i < NUMBER_OF_CARDS; i++){
				if(this.cards[i].isWithingProbability((int)diceShoot)){
					return i;
				}
			}
			return 5;
		}

		public int getCategoryFor(int cardName){
			return cardCategories[cardName];
		}
	}

}
