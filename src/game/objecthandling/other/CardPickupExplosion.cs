/*
 * Behaviour of a card effect that flies left at speed 15 while spinning, growing and fading. tmp1
 * holds the opacity and draw multiplies it by 255 for alpha. Opacity starts at 1 and falls by 0.01
 * per tick, so the effect lasts about 100 ticks before gameObject is cleared. Over that time the
 * scale grows 0.05 per tick, from 1 to about 6.
 */
namespace com.welsavio.engine.game.objecthandling.other {
	using com.welsavio.engine.adapters;

	public class CardPickupExplosion : GameObject
	{
		private ImageAdapter card;

		public CardPickupExplosion(ImageAdapter card) {
			this.card = card;
		}

        public void draw(GameObjectVariables gameObjectVariables)
        {
			// The same scale is passed for both axes, so the card grows evenly.
			card.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y,
                gameObjectVariables.facing, (int) (gameObjectVariables.tmp1 * 255), card.getWidth() >> 1,
                card.getHeight() >> 1, 255, 255, 255, gameObjectVariables.scale, gameObjectVariables.scale);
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
            gameObjectVariables.direction = 180;
            gameObjectVariables.speed = 15;
            gameObjectVariables.facing = 0;
            gameObjectVariables.scale = 1;
            gameObjectVariables.tmp1 = 1;
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.facing += 33;
			gameObjectVariables.scale += 0.05f;
					
			gameObjectVariables.moveWithSpeedAndDirection();
			
			gameObjectVariables.tmp1 -= 0.01f;
			if (gameObjectVariables.tmp1 <= 0) {
				// Clamping keeps any later draw at alpha 0 instead of a negative value.
				gameObjectVariables.tmp1 = 0f;
				gameObjectVariables.gameObject = null;
			}
		}

        public void childUpdate(GameObjectCreator gameObjectCreator,
				GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
