/*
 * Behaviour of a spinning enemy bullet that never reports a hit. init sets a collision box from
 * half the image width, applies the difficulty speed factor and starts the scale at 2. update
 * spins the bullet by tmp2, shrinks the scale by 0.1 while it is above 1, moves it, and removes it
 * once it is outside the screen with a 32 margin. draw picks the flash image while the scale is
 * above 1, which is roughly the first 10 ticks, and the plain image after that.
 */
namespace com.welsavio.engine.game.objecthandling.enemies {
	using com.welsavio.engine.adapters;

	public class EnemyBullet1 : GameObject {
		private ImageAdapter bulletImage;
		private ImageAdapter bulletFlash;
		private GameObjectVariables starVariables;

		public EnemyBullet1(ImageAdapter bulletImage, ImageAdapter bulletFlash) {
			this.bulletImage = bulletImage;
			this.bulletFlash = bulletFlash;
			this.starVariables = new GameObjectVariables();
		}

		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			return false;
		}

		public void draw(GameObjectVariables gameObjectVariables) {
			if (gameObjectVariables.scale > 1) {
				bulletFlash.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y,
					gameObjectVariables.facing, 255, bulletFlash.getWidth() >> 1, bulletFlash.getHeight() >> 1, 255, 255, 255,
					gameObjectVariables.scale);
			}
			else {
				bulletImage.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y,
					gameObjectVariables.facing, 255, bulletImage.getWidth() >> 1, bulletImage.getHeight() >> 1, 255, 255, 255, 
					gameObjectVariables.scale);
			}
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {

		}

		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return 0;
		}

		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return 0;
		}

		public void update(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables) {
			gameObjectVariables.tmp1++;
			// tmp2 arrives from the spawning template and is truncated to a whole spin step per
			// tick.
			gameObjectVariables.facing += (int)gameObjectVariables.tmp2;
			if (gameObjectVariables.scale > 1) {
				gameObjectVariables.scale -= 0.1f;
			}

			gameObjectVariables.moveWithSpeedAndDirection();
			if (gameObjectVariables.outSideScreen(32)) {
				// Removal is by arrayIndex, so that field has to match the bullet's slot in the
				// creator.
				gameObjectCreator.removeEnemyBullet(gameObjectVariables.arrayIndex);
			}
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.collisionSize.width = bulletImage.getWidth() >> 1;
			gameObjectVariables.collisionSize.height = bulletImage.getWidth() >> 1;
			gameObjectVariables.tmp3 = 0;
			gameObjectVariables.speed *= GameDifficultyParameters.enemyBulletSpeedMultiplier;
			// Starting at 2 gives the roughly 10 shrinking ticks that draw uses to show the flash
			// image.
			gameObjectVariables.scale = 2;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables,
				GameObjectVariables motherVariables){

		}
	}
}
