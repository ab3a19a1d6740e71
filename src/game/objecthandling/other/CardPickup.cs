namespace com.welsavio.engine.game.objecthandling.other {
	using ImageAdapter = com.welsavio.engine.adapters.ImageAdapter;

	/// <summary>
	/// A card that flies toward the point (1100, 360), blinks, and counts as collected when the
	/// player or a drone touches it.
	/// </summary>
	public class CardPickup : GameObject {
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private ImageAdapter card;
		
		/// <summary>
		/// Init the CardPickup </summary>
		public CardPickup(ImageAdapter card) {
			this.card = card;
		}
		
		public virtual void draw(GameObjectVariables gameObjectVariables)
		{
			card.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, card.getWidth() >> 1, card.getHeight() >> 1, 255, 255, 255, gameObjectVariables.scale, 1f);
		}
		
		public virtual void drawButton(GameObjectVariables gameObjectVariables) {
		}
		
		/// <summary>
		/// Get X location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		/// <summary>
		/// Get Y location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}
		
		/// <summary>
		/// When hit </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
	   		return false;
		}
		
		/// <summary>
		/// Init the CardPickup </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <param name="gameObjectCreator"> </param>
		public virtual void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// The heading points at (1100, 360). tmp2 holds the distance still to travel; when it
			// runs out, the card drifts left.
			gameObjectVariables.direction = -(int) Main.math.atan2(gameObjectVariables.x - 1100, gameObjectVariables.y - 360) - 90;
			gameObjectVariables.speed = 10;
			gameObjectVariables.tmp2 = gameObjectVariables.vectorUtil.vectorLen(gameObjectVariables.x, gameObjectVariables.y, 1100, 360);
			
			gameObjectVariables.facing = 0;
			gameObjectVariables.scale = 1;
			// tmp1 is the blink step. The scale moves between 0.1 and 1 by 0.05 per update, so one
			// half cycle takes about 18 updates.
			gameObjectVariables.tmp1 = 0.05f;
		}
		
		/// <summary>
		/// Update function for the CardPickup </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		public virtual void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			//Blink
			gameObjectVariables.scale -= gameObjectVariables.tmp1;
			// The sign flips at either bound, which keeps the scale inside that range.
			if (gameObjectVariables.scale <= 0.1f || gameObjectVariables.scale >= 1) {
				gameObjectVariables.tmp1 *= -1;
			}
			
			//Drone attacks
			if (GameDifficultyParameters.droneType == GameDifficultyParameters.DRONE_CARD_SEAKER) {
				GameObjectVariables tmp = gameObjectCreator.getClosestDrone(gameObjectVariables.x, gameObjectVariables.y);
				// With the card seaker drone, the card homes in on the nearest drone instead of
				// following its own path. The return value of getClosestDrone is used without a
				// null check.
				gameObjectVariables.direction = -(int) Main.math.atan2(gameObjectVariables.x - tmp.x, gameObjectVariables.y - tmp.y) - 90;
				gameObjectVariables.facing += 4;
				
				if (gameObjectVariables.distanceTo(tmp.x, tmp.y) <= card.getWidth()) {
					explosionInit.x = gameObjectVariables.x;
					explosionInit.y = gameObjectVariables.y;
					
					gameObjectCreator.addExplosion(gameObjectCreator.getObjectCollection().cardPickupExplosion, explosionInit);
					gameObjectVariables.gameObject = null;
					
					gameObjectCreator.reportCardCollected();
					// After a drone collects the card, the function returns early, so the player
					// check below cannot report the same card a second time.
					return;
				}
				
				
			} else {
				//Get outside the screen
				if (gameObjectVariables.tmp2 < 0) {
					// Once the travel distance is used up, the card crawls left at speed 1 until
					// it leaves the screen.
					gameObjectVariables.direction = 180;
					gameObjectVariables.speed = 1;
				} else {
					gameObjectVariables.tmp2 -= gameObjectVariables.speed;
				}
			}
			
			gameObjectVariables.facing++;
			
			//Move
			gameObjectVariables.moveWithSpeedAndDirection();
			
			//Check for colission with player
			if (gameObjectVariables.distanceTo(gameObjectCreator.getMainPlayerVariables(true).x, gameObjectCreator.getMainPlayerVariables(true).y) <= card.getWidth() && !gameObjectCreator.isPlayerDead()) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				
				gameObjectCreator.addExplosion(gameObjectCreator.getObjectCollection().cardPickupExplosion, explosionInit); 
				gameObjectVariables.gameObject = null;
				
				gameObjectCreator.reportCardCollected();
			}
			
			//Destroy if outside screen
			if (gameObjectVariables.outSideScreen(card.getWidth())) {
				gameObjectVariables.gameObject = null;
			}
		}
		
		/// <summary>
		/// Update function  </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="childVariables"> </param>
		/// <param name="motherVariables"> </param>
		public virtual void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {

		}
	}
}
