/*
 * Shows a laser beam that grows out of its mother object and then flies off to the left. init sets
 * the stretch factor tmp1 to 1, sizes the collision box from the images and plays the laser sound.
 * While tmp1 is at most 15, update pins the beam to the mother plus its offset and raises tmp1 by
 * 0.4. After about 36 such updates it passes 15, and the beam then slides left 10 pixels per
 * update until removeEnemyBullet drops it off screen. hit always returns false.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies
{
	public class FatLaser : GameObject
	{
		private ImageAdapter left;
		private ImageAdapter center;
		private ImageAdapter right;
		public FatLaser(ImageAdapter left, ImageAdapter center, ImageAdapter right)
		{
			this.left = left;
			this.center = center;
			this.right = right;
		}
		
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			return false;
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			int size = calcSize(gameObjectVariables);
			// The left cap's origin is its right edge and the right cap's is its left edge, so
			// each sits against an end of the stretched center at x minus or plus size.
			left.draw((int)gameObjectVariables.x - size, (int)gameObjectVariables.y, 0, 255, left.getWidth(), left.getHeight() >> 1);
			center.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, center.getWidth() >> 1, center.getHeight() >> 1, 255,255,255, gameObjectVariables.tmp1, 1);
			right.draw((int)gameObjectVariables.x + size, (int)gameObjectVariables.y, 0, 255, 0, right.getHeight() >> 1);
		}
		
		public void drawButton(GameObjectVariables gameObjectVariables) {
			
		}
		
		/// <summary>
		/// Half the stretched center width, for example tmp1 = 2 with a 64-pixel center gives 2 *
		/// 32 = 64.
		/// </summary>
		private int calcSize(GameObjectVariables gameObjectVariables) { return (int)(gameObjectVariables.tmp1 * (center.getWidth() >> 1)); }
		
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return 0;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return 0;
		}
		
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables){
			gameObjectVariables.collisionSize.width = (int)(gameObjectVariables.tmp1 * center.getWidth());
			if(gameObjectVariables.outSideScreen((int)(gameObjectVariables.tmp1 * center.getWidth()))) {
				gameObjectCreator.removeEnemyBullet(gameObjectVariables.arrayIndex);
			}
			if(gameObjectVariables.tmp1 > 15) {
				gameObjectVariables.x -= 10;
			} else {
				// Subtracting calcSize keeps the beam's right end fixed at the mother's position
				// plus offset, so the beam grows to the left.
				gameObjectVariables.x = gameObjectVariables.mother.x - calcSize(gameObjectVariables) + gameObjectVariables.motherOffsetX;
				gameObjectVariables.y = gameObjectVariables.mother.y + gameObjectVariables.motherOffsetY;
				gameObjectVariables.tmp1 += 0.4f;
			}
		}
		
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.tmp1 = 1;
			gameObjectVariables.collisionSize.width = center.getWidth();
			gameObjectVariables.collisionSize.height = left.getHeight();
			gameObjectCreator.getSounds().laser.play(0,0,60);
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
