/*
 * Enemy bullet that spawns at double scale, showing a flash image that shrinks back to the normal
 * bullet image. It spins by a fixed rotationSpeed each tick while moving, and asks the creator to
 * remove it once it is off screen. init must run before update, because it sets the starting scale
 * and applies the difficulty speed multiplier.
 */
namespace com.welsavio.engine.game.objecthandling.enemies
{
	public class EnemyBullet2 : GameObject
	{
		
		private com.welsavio.engine.adapters.ImageAdapter bulletImage;
		
		private com.welsavio.engine.adapters.ImageAdapter bulletFlash;
		
		private GameObjectVariables starVariables;
		
		private float rotationSpeed;
		
		public EnemyBullet2(com.welsavio.engine.adapters.ImageAdapter bulletImage, float rotationSpeed, com.welsavio.engine.adapters.ImageAdapter bulletFlash)
		{
			this.bulletImage = bulletImage;
			this.rotationSpeed = rotationSpeed;
			this.bulletFlash = bulletFlash;
			starVariables = new GameObjectVariables();
		}
		
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			return false;
		}
		
		public virtual void  draw(GameObjectVariables gameObjectVariables)
		{
			// Above scale 1 the flash image is drawn. init sets scale 2.0 and update takes away
			// 0.1 per tick, so the flash lasts about ten updates.
			if (gameObjectVariables.scale > 1.0f)
			{
				bulletFlash.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, bulletFlash.getWidth() >> 1, bulletFlash.getHeight() >> 1, 255, 255, 255, gameObjectVariables.scale);
			}
			else
			{
				bulletImage.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, bulletImage.getWidth() >> 1, bulletImage.getHeight() >> 1, 255, 255, 255, gameObjectVariables.scale);
			}
		}
		
		public virtual void  drawButton(GameObjectVariables gameObjectVariables)
		{
		}
		
		public virtual float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return 0.0f;
		}
		
		public virtual float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return 0.0f;
		}
		
		public virtual void  update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.tmp1++;
			gameObjectVariables.facing += rotationSpeed;
			if (gameObjectVariables.scale > 1.0f)
			{
				gameObjectVariables.scale -= 0.1f;
			}
			gameObjectVariables.moveWithSpeedAndDirection();
			// The 32 is passed through to outSideScreen. On a true result the bullet is removed by
			// its array index.
			if (gameObjectVariables.outSideScreen(32))
			{
				gameObjectCreator.removeEnemyBullet(gameObjectVariables.arrayIndex);
			}
		}
		
		public virtual void  init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			// The collision box takes half the image width for both its width and its height.
			gameObjectVariables.collisionSize.width = bulletImage.getWidth() >> 1;
			gameObjectVariables.collisionSize.height = bulletImage.getWidth() >> 1;
			gameObjectVariables.tmp1 = 0;
			// Speed is scaled once here, so the speed given at spawn acts as the base value.
			gameObjectVariables.speed *= GameDifficultyParameters.enemyBulletSpeedMultiplier;
			gameObjectVariables.scale = 2.0f;
		}
		
		public virtual void  childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
	}
}
