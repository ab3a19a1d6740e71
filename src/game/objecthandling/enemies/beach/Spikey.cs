/*
 * Stationary enemy that fires a bullet aimed at the main player on every eighth update. After 50
 * hits it reports itself destroyed and places a standard explosion at its position. Its single
 * bulletVariables instance is refilled for each shot before being handed to the creator.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.beach
{
	public class Spikey : GameObject
	{
		private com.welsavio.engine.adapters.ImageAdapter image;
		
		private GameObjectCollection gameObjectCollection;
		
		private GameObjectVariables bulletVariables;
		
		private GameObjectVariables mainPlayerVariables;
		
		private GameObjectVariables explosionInit = new GameObjectVariables();
		
		public Spikey(com.welsavio.engine.adapters.ImageAdapter image, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			bulletVariables = new GameObjectVariables();
		}
		
		public virtual void  draw(GameObjectVariables gameObjectVariables)
		{
			// Drawn with a fixed origin of 76, 37 and rotated by facing.
			image.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, 76, 37);
		}
		
		public virtual void  drawButton(GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.button.draw(gameObjectVariables, (int) getButtonX(gameObjectVariables), (int) getButtonY(gameObjectVariables));
		}
		
		public virtual void  update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// tmp2 counts updates from the 0 set in init. Only multiples of 8 get past the return,
			// so updates 8, 16, 24 and so on fire.
			gameObjectVariables.tmp2++;
			if (gameObjectVariables.tmp2 % 8 != 0)
			{
				return ;
			}
			
			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.y = gameObjectVariables.y;
			bulletVariables.speed = 5;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
			// The angle is atan2 of the x and y differences from player to enemy, negated and
			// shifted by -90 before it is used as the bullet direction.
			bulletVariables.direction = - Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;
			bulletVariables.tmp2 = -5;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDoubleDark, bulletVariables);
		}
		
		public virtual float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.x;
		}
		
		public virtual float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.y;
		}
		
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// Returning true tells the caller the enemy is destroyed. The explosion is placed at
			// the enemy's position first.
			if (gameObjectVariables.hitsLeft <= 0)
			{
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				return true;
			}
			return false;
		}
		
		public virtual void  init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			gameObjectVariables.hitsLeft = 50;
			gameObjectVariables.tmp2 = 0;
		}
		
		public virtual void  childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
	}
}
