/*
 * Behaviour of a star that chases the main player and is collected on contact. Speed starts at -17
 * and rises by 1 per tick only while the player is alive. It reaches zero after 17 ticks and stops
 * at the cap of 20 after 37. While the player is dead the star keeps its last direction and speed.
 * Within 64 of a living player it clears gameObject and reports 2 stars, credited through
 * createdByButton.
 */
namespace com.welsavio.engine.game.objecthandling.other {
	using com.welsavio.engine.adapters;

	public class EnergyStar : GameObject 
	{
		private ImageAdapter star;
		
		public EnergyStar(ImageAdapter star) 
		{
			this.star = star;
		}

        public void draw(GameObjectVariables gameObjectVariables)
        {
			star.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255,
                    star.getWidth() >> 1, star.getHeight() >> 1, 255, 255, 255, 1.5f);
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {

        }

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.x;
        }

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.y;
        }

        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            return false;
        }

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.speed = -17;
            gameObjectVariables.facing = 0;
            gameObjectVariables.direction = 0;
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
        	if (!gameObjectCreator.isPlayerDead()) {
				// This is the same angle formula SpreadAim uses toward the player, truncated to a
				// whole number.
				gameObjectVariables.direction = -(int)Main.math.atan2(
					gameObjectVariables.x - gameObjectCreator.getMainPlayerVariables(true).x,
					gameObjectVariables.y - gameObjectCreator.getMainPlayerVariables(true).y) - 90;
			
				gameObjectVariables.speed++;
				if (gameObjectVariables.speed > 20) {
					gameObjectVariables.speed = 20;
				}
			}

	       	gameObjectVariables.facing++;
        	gameObjectVariables.moveWithSpeedAndDirection();
        	
        	// The dead-player check is repeated here, so a star passing over a dead player is not
        	// collected.
        	if (gameObjectVariables.distanceTo(gameObjectCreator.getMainPlayerVariables(true).x,
				gameObjectCreator.getMainPlayerVariables(true).y) <= 64 && !gameObjectCreator.isPlayerDead()) {
        		gameObjectVariables.gameObject = null;
        		gameObjectCreator.reportStarsCollected(2, gameObjectVariables.createdByButton);
        	}
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables,
            GameObjectVariables motherVariables)
        {

        }
	}
}
