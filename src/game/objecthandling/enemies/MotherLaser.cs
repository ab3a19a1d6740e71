/*
 * Moves an enemy projectile that starts at rest and speeds up along its direction on every update.
 * It draws one image and removes itself from the enemy bullet list once it is off screen. Its
 * collision box is half the image size, and hit always returns false.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies {
	public class MotherLaser : GameObject {

		ImageAdapter bulletImage;

		public MotherLaser(ImageAdapter bulletImage) {
			this.bulletImage = bulletImage;
		}

		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			return false;
		}

		public void draw(GameObjectVariables gameObjectVariables) {
			bulletImage.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, bulletImage.getWidth () >> 1, bulletImage.getHeight () >> 1);
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
		}
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return 0;
		}
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return 0;
		}

		public void update (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// speed starts at 0 from init, so after 10 updates it is about 1.0 and after 50 about
			// 5.0.
			gameObjectVariables.speed += 0.1f;
			gameObjectVariables.moveWithSpeedAndDirection();
			
			// The image width is passed as the off-screen margin.
			if (gameObjectVariables.outSideScreen(bulletImage.getWidth())) {
				gameObjectCreator.removeEnemyBullet (gameObjectVariables.arrayIndex);
			}
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// Halving the image size gives a collision box smaller than the sprite.
			gameObjectVariables.collisionSize.width = bulletImage.getWidth() >> 1;
			gameObjectVariables.collisionSize.height = bulletImage.getHeight() >> 1;
			gameObjectVariables.tmp3 = 0;
			gameObjectVariables.speed = 0;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
	
		}

	}
}
