/*
 * Loads every card's images and texts once, files each card under its category and gives each card
 * a slice of a weighted random draw. All cards share the face-down image on one side, while the
 * background on the other side follows the category, so game, board and instant cards look
 * different. The draw ranges are chained through one running sum: each setProbability call takes
 * the sum so far and returns the sum for the next card, so the order of these calls decides where
 * each range sits. randomCard then scans the cards for the range that holds a roll, and
 * CardManager fills its empty slots with nullCard.
 */
namespace com.welsavio.engine.game.board.cards {

	/// <summary>
	/// Builds the cards and their weighted draw ranges. Categories are Card.INSTANT, Card.BOARD
	/// and Card.GAME.
	/// </summary>
	public class CardCollection {
		
		/// <summary>
		/// Bounds the scan in randomCard to slots 0 to 26 of cards, and every slot in that span
		/// must hold a card because the scan reads each one.
		/// </summary>
		private const double NUMBER_OF_CARDS = 27;
		private const double NUMBER_OF_CATEGORIES = 3;

		/// <summary>
		/// Placeholder card with an empty title and description and only the face-down image;
		/// CardManager clears slots with it, and a slot holding it counts as empty.
		/// </summary>
		public Card nullCard;
		/// <summary>
		/// Indexed by the Card.TYPE_ constants; the 30 slots leave room beyond the 27 that
		/// randomCard scans.
		/// </summary>
		public Card[] cards = new Card[30];
		/// <summary>
		/// Parallel to cards: holds the category of the card at the same index, and a slot that is
		/// never assigned keeps the int default of 0.
		/// </summary>
		public int[] cardCategories = new int[30];

		public CardCollection(com.welsavio.engine.adapters.ResourceAdapter resourceAdapter) {
			// Face-down side shared by every card, including nullCard.
			com.welsavio.engine.adapters.ImageAdapter left = resourceAdapter.loadImage(Main.resdir + "/card/face_down.png", false);
			// One background per category: game cards use rightGame, board cards rightBoard and
			// instant cards rightInstant.
			com.welsavio.engine.adapters.ImageAdapter rightGame = resourceAdapter.loadImage(Main.resdir + "/card/game_bkg.png", false);
			com.welsavio.engine.adapters.ImageAdapter rightBoard = resourceAdapter.loadImage(Main.resdir + "/card/board_bkg.png", false);
			com.welsavio.engine.adapters.ImageAdapter rightInstant = resourceAdapter.loadImage(Main.resdir + "/card/instant_bkg.png", false);

			// Running end of the weighted ranges, starting at 0; it is passed into each
			// setProbability call and replaced by the result, so each card's slice follows the
			// slice of the card before it.
			int sum = 0;
			com.welsavio.engine.adapters.ImageAdapter image;
			image = resourceAdapter.loadImage(Main.resdir + "/card/star_bomb.png", false);
			// The last three arguments are the shared face-down image, the background for the
			// card's category and the card's own picture.
			this.cards[Card.TYPE_STAR_BOMB] = new Card("smart bomb", "fires off a bomb just before you get hit", left, rightGame, image);
			cardCategories[Card.TYPE_STAR_BOMB] = Card.GAME;
			sum = this.cards[Card.TYPE_STAR_BOMB].setProbability(sum, Card.TYPE_STAR_BOMB_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/button_a.png", false);
			this.cards[Card.TYPE_SINGLE_BUTTON_STAGE] = new Card("autofire", "forces the stage to have just one button type", left, rightGame, image);
			cardCategories[Card.TYPE_SINGLE_BUTTON_STAGE] = Card.GAME;
			sum = this.cards[Card.TYPE_SINGLE_BUTTON_STAGE].setProbability(sum, Card.TYPE_SINGLE_BUTTON_STAGE_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/berzerk.png", false);
			this.cards[Card.TYPE_BERZERK] = new Card("berzerk", "makes you overcharged and reckless", left, rightGame, image);
			cardCategories[Card.TYPE_BERZERK] = Card.GAME;
			sum = this.cards[Card.TYPE_BERZERK].setProbability(sum, Card.TYPE_BERZERK_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone.png", false);
			this.cards[Card.TYPE_DRONE] = new Card("drone", "you will be accompanied by a fire drone", left, rightGame, image);
			cardCategories[Card.TYPE_DRONE] = Card.GAME;
			sum = this.cards[Card.TYPE_DRONE].setProbability(sum, Card.TYPE_DRONE_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone_3.png", false);
			this.cards[Card.TYPE_DRONE_DOUBLE] = new Card("twins", "you will have double the help", left, rightGame, image);
			cardCategories[Card.TYPE_DRONE_DOUBLE] = Card.GAME;
			sum = this.cards[Card.TYPE_DRONE_DOUBLE].setProbability(sum, Card.TYPE_DRONE_DOUBLE_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone_2.png", false);
			this.cards[Card.TYPE_DRONE_CARD_SEAKER] = new Card("card seaker", "your chances of finding a card is doubled", left, rightGame, image);
			cardCategories[Card.TYPE_DRONE_CARD_SEAKER] = Card.GAME;
			sum = this.cards[Card.TYPE_DRONE_CARD_SEAKER].setProbability(sum, Card.TYPE_DRONE_CARD_SEAKER_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/drone_4.png", false);
			this.cards[Card.TYPE_DRONE_BULLET_MAGNET] = new Card("bullet magnet", "enemies will fire at the drone instead of at you", left, rightGame, image);
			cardCategories[Card.TYPE_DRONE_BULLET_MAGNET] = Card.GAME;
			sum = this.cards[Card.TYPE_DRONE_BULLET_MAGNET].setProbability(sum, Card.TYPE_DRONE_BULLET_MAGNET_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/pink.png", false);
			this.cards[Card.TYPE_PINK] = new Card("pink", "only star generating bullets will appear", left, rightGame, image);
			cardCategories[Card.TYPE_PINK] = Card.GAME;
			sum = this.cards[Card.TYPE_PINK].setProbability(sum, Card.TYPE_PINK_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/paralyze.png", false);
			this.cards[Card.TYPE_PARALYZE] = new Card("paralyze", "only half of the enemy bullets will be fired", left, rightGame, image);
			cardCategories[Card.TYPE_PARALYZE] = Card.GAME;
			sum = this.cards[Card.TYPE_PARALYZE].setProbability(sum, Card.TYPE_PARALYZE_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/wings.png", false);
			this.cards[Card.TYPE_WINGS] = new Card("evolve", "an extra set of feathers", left, rightGame, image);
			cardCategories[Card.TYPE_WINGS] = Card.GAME;
			sum = this.cards[Card.TYPE_WINGS].setProbability(sum, Card.TYPE_WINGS_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/laser.png", false);
			this.cards[Card.TYPE_PODS] = new Card("evolve", "a set of laser pods", left, rightGame, image);
			cardCategories[Card.TYPE_PODS] = Card.GAME;
			sum = this.cards[Card.TYPE_PODS].setProbability(sum, Card.TYPE_PODS_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/lance.png", false);
			this.cards[Card.TYPE_LANCE] = new Card("evolve", "a lance expansion", left, rightGame, image);
			cardCategories[Card.TYPE_LANCE] = Card.GAME;
			sum = this.cards[Card.TYPE_LANCE].setProbability(sum, Card.TYPE_LANCE_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/tail.png", false);
			this.cards[Card.TYPE_TAIL] = new Card("evolve", "a tail expansion", left, rightGame, image);
			cardCategories[Card.TYPE_TAIL] = Card.GAME;
			sum = this.cards[Card.TYPE_TAIL].setProbability(sum, Card.TYPE_TAIL_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/shield_max_up.png", false);
			this.cards[Card.TYPE_SHIELD] = new Card("shield", "shield can take 3 hits", left, rightGame, image);
			cardCategories[Card.TYPE_SHIELD] = Card.GAME;
			sum = this.cards[Card.TYPE_SHIELD].setProbability(sum, Card.TYPE_SHIELD_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/shield_5.png", false);
			this.cards[Card.TYPE_SHIELD_HI] = new Card("star shield", "shield can take 5 hits", left, rightGame, image);
			cardCategories[Card.TYPE_SHIELD_HI] = Card.GAME;
			sum = this.cards[Card.TYPE_SHIELD_HI].setProbability(sum, Card.TYPE_SHIELD_HI_PROBABILITY);
			// Board cards start here: they are built on the board background and filed under
			// Card.BOARD.
			image = resourceAdapter.loadImage(Main.resdir + "/card/board_bomb.png", false);
			this.cards[Card.TYPE_ORBITAL_NUKE] = new Card("orbital nuke", "nukes a small area around the board cursor", left, rightBoard, image);
			cardCategories[Card.TYPE_ORBITAL_NUKE] = Card.BOARD;
			sum = this.cards[Card.TYPE_ORBITAL_NUKE].setProbability(sum, Card.TYPE_ORBITAL_NUKE_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/map.png", false);
			this.cards[Card.TYPE_MAP] = new Card("map", "reveals a part of the map around the board cursor", left, rightBoard, image);
			cardCategories[Card.TYPE_MAP] = Card.BOARD;
			sum = this.cards[Card.TYPE_MAP].setProbability(sum, Card.TYPE_MAP_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/key.png", false);
			this.cards[Card.TYPE_KEY] = new Card("key", "makes your brothers hideout reachable", left, rightBoard, image);
			cardCategories[Card.TYPE_KEY] = Card.BOARD;
			sum = this.cards[Card.TYPE_KEY].setProbability(sum, Card.TYPE_KEY_PROBABILITY);
			// Instant cards follow, built on the instant background and filed under Card.INSTANT.
			image = resourceAdapter.loadImage(Main.resdir + "/card/life_up.png", false);
			this.cards[Card.TYPE_LIFE_UP] = new Card("life up", "awards one extra life", left, rightInstant, image);
			cardCategories[Card.TYPE_LIFE_UP] = Card.INSTANT;
			sum = this.cards[Card.TYPE_LIFE_UP].setProbability(sum, Card.TYPE_LIFE_UP_PROBABILITY);
			image = resourceAdapter.loadImage(Main.resdir + "/card/star_boost.png", false);
			this.cards[Card.TYPE_STAR_BOOST_500] = new Card("star boost", "adds 500 experience", left, rightInstant, image);
			cardCategories[Card.TYPE_STAR_BOOST_500] = Card.INSTANT;
			sum = this.cards[Card.TYPE_STAR_BOOST_500].setProbability(sum, Card.TYPE_STAR_BOOST_500_PROBABILITY);
			// All seven tip cards share this one picture and differ only in their title and
			// description.
			image = resourceAdapter.loadImage(Main.resdir + "/card/tip.png", false);
			this.cards[Card.TYPE_TIP_1] = new Card("tip 1", "hit area with shield is larger than without", left, rightInstant, image);
			this.cards[Card.TYPE_TIP_2] = new Card("tip 2", "enemies cannot hurt you", left, rightInstant, image);
			this.cards[Card.TYPE_TIP_3] = new Card("tip 3", "star combos gives double experience", left, rightInstant, image);
			this.cards[Card.TYPE_TIP_4] = new Card("tip 4", "key cards unlock your nemesis", left, rightInstant, image);
			this.cards[Card.TYPE_TIP_5] = new Card("tip 5", "make sure to level up", left, rightInstant, image);
			this.cards[Card.TYPE_TIP_6] = new Card("tip 6", "true fight only when fully evolved", left, rightInstant, image);
			this.cards[Card.TYPE_TIP_7] = new Card("tip 7", "there are four evolution cards", left, rightInstant, image);
			cardCategories[Card.TYPE_TIP_1] = Card.INSTANT;
			cardCategories[Card.TYPE_TIP_2] = Card.INSTANT;
			cardCategories[Card.TYPE_TIP_3] = Card.INSTANT;
			cardCategories[Card.TYPE_TIP_4] = Card.INSTANT;
			cardCategories[Card.TYPE_TIP_5] = Card.INSTANT;
			cardCategories[Card.TYPE_TIP_6] = Card.INSTANT;
			cardCategories[Card.TYPE_TIP_7] = Card.INSTANT;
			// Only tip 1 receives the tip weight, while tips 2 to 7 get 0, so a random tip draw
			// comes out as tip 1, and CardManager then swaps it for the next tip in sequence.
			sum = this.cards[Card.TYPE_TIP_1].setProbability(sum, Card.TYPE_TIP_PROBABILITY);
			sum = this.cards[Card.TYPE_TIP_2].setProbability(sum, 0);
			sum = this.cards[Card.TYPE_TIP_3].setProbability(sum, 0);
			sum = this.cards[Card.TYPE_TIP_4].setProbability(sum, 0);
			sum = this.cards[Card.TYPE_TIP_5].setProbability(sum, 0);
			sum = this.cards[Card.TYPE_TIP_6].setProbability(sum, 0);
			sum = this.cards[Card.TYPE_TIP_7].setProbability(sum, 0);
			// Built last; it has no category background and no picture, only the face-down image.
			this.nullCard = new Card("", "", left, null, null);
		}

		/// <summary>
		/// Scales a random value by 100 and returns the index of the first card, in array order,
		/// whose range holds the truncated roll; a value of 37.4, for example, is checked as 37.
		/// </summary>
		public int randomCard(){
			// The roll is truncated to a whole number before matching. If nothing matches, the
			// result falls back to star boost.
			double diceShoot = Main.math.random() * 100.0;
			// The double bound 27 is compared with the int counter, so i runs from 0 to 26.
			for(int i = 0; i < NUMBER_OF_CARDS; i++){
				if(this.cards[i].isWithingProbability((int)diceShoot)){
					return i;
				}
			}
			return Card.TYPE_STAR_BOOST_500;
		}

		/// <summary>
		/// Looks up the category by card index with no range check, so cardName must be a slot
		/// index from 0 to 29.
		/// </summary>
		public int getCategoryFor(int cardName){
			return cardCategories[cardName];
		}
	}

}
