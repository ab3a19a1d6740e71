/*
 * Rotating three-pipe turret attached to a mother object. Each update it copies the mother's
 * position plus its offset, adds 1 to facing, and during a window of its cycle fires volleys of
 * three bullets from the pipe tips. If the mother is gone it places an explosion and clears its
 * gameObject instead. It takes 800 hits and then also explodes.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.hiway
{
	public class TankSmallCannon : GameObject
	{
		private com.welsavio.engine.adapters.ImageAdapter holder;
		
		private com.welsavio.engine.adapters.ImageAdapter pipe;
		
		private GameObjectCollection gameObjectCollection;
		
		private GameObjectVariables explosionInit = new GameObjectVariables();
		
		private GameObjectVariables bulletVariables = new GameObjectVariables();
		
		private int numberOfCylinders = 8;
		
		public TankSmallCannon(com.welsavio.engine.adapters.ImageAdapter holder, com.welsavio.engine.adapters.ImageAdapter pipe, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.holder = holder;
			this.pipe = pipe;
		}
		
		public virtual void  childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
		
		public virtual void  draw(GameObjectVariables gameObjectVariables)
		{
			// Each pipe is rotated about the turret centre, with its origin set beyond its base by
			// half the holder height so it sticks out from the holder. The holder is drawn last
			// and unrotated, over the pipe roots.
			pipe.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing + 180, 255, pipe.getWidth() >> 1, pipe.getHeight() + (holder.getHeight() >> 1));
			pipe.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing + 90, 255, pipe.getWidth() >> 1, pipe.getHeight() + (holder.getHeight() >> 1));
			pipe.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing - 90, 255, pipe.getWidth() >> 1, pipe.getHeight() + (holder.getHeight() >> 1));
			
			holder.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, 0, 255, holder.getWidth() >> 1, holder.getHeight() >> 1);
		}
		
		public virtual void  drawButton(GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.button.draw(gameObjectVariables, (int) getButtonX(gameObjectVariables), (int) getButtonY(gameObjectVariables));
		}
		
		public virtual float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.x;
		}
		
		public virtual float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.y + 23;
		}
		
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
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
			gameObjectVariables.hitsLeft = 800;
		}
		
		public virtual void  update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// Without a mother, the cannon ends itself on this tick and skips following and
			// firing.
			if (!gameObjectVariables.hasMother())
			{
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				gameObjectVariables.gameObject = null;
				return ;
			}
			
			gameObjectVariables.facing++;
			gameObjectVariables.x = gameObjectVariables.mother.x + gameObjectVariables.motherOffsetX;
			gameObjectVariables.y = gameObjectVariables.mother.y + gameObjectVariables.motherOffsetY;
			gameObjectVariables.tmp1++;
			// Firing cycle: tmp1 rises and jumps back to 40 when it hits 140 - numberOfButtons *
			// 10. With 4 buttons it wraps at 100, a 60-tick period, so more buttons shorten the
			// cycle and raise the volley rate.
			if (gameObjectVariables.tmp1 == 140 - GameDifficultyParameters.numberOfButtons * 10)
			{
				gameObjectVariables.tmp1 = 40;
			}
			
			// Only ticks 60 to 90 fire, and only multiples of 5 within that range: 60, 65 up to
			// 90, giving seven volleys per cycle.
			if (gameObjectVariables.tmp1 < 60 || gameObjectVariables.tmp1 > 90)
			{
				return ;
			}
			
			if (gameObjectVariables.tmp1 % 5 != 0)
			{
				return ;
			}
			
			for (int a = 0; a < 3; a++)
			{
				float x1 = gameObjectVariables.x;
				float y1 = gameObjectVariables.y;
				
				
				// The spawn point is the pipe tip. A vector with length equal to the pipe height
				// plus half the holder height is rotated to the bullet's angle and added to the
				// centre.
				gameObjectVariables.vectorUtil.rotate(pipe.getHeight() + (holder.getHeight() >> 1), 0, gameObjectVariables.facing + 90 * a);
				x1 = gameObjectVariables.vectorUtil.tmpVectorX + x1;
				y1 = gameObjectVariables.vectorUtil.tmpVectorY + y1;
				
				bulletVariables.x = x1;
				bulletVariables.y = y1;
				bulletVariables.speed = 9;
				// The three bullets leave at facing, facing + 90 and facing + 180, 90 degrees
				// apart, with their sprite facing set to match.
				bulletVariables.direction = gameObjectVariables.facing + 90 * a;
				bulletVariables.facing = (int) bulletVariables.direction;
				bulletVariables.tmp2 = 4;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
			}
		}
	}
}
