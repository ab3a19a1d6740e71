/*
 * Two small spinning enemies that fire aimed bullets at the main player for a limited window after
 * they appear. Each update adds 5 to facing and advances the tmp1 counter. A shot is fired only
 * while tmp1 is inside a window and a multiple of the firing period. Aim is recomputed from the
 * player's current position at each shot. Both variants take 3 hits and die with a standard
 * explosion.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.hud;

namespace com.welsavio.engine.game.objecthandling.enemies.forest {
	/// <summary>
	/// Heavier variant: four spikes, faster bullets of a different type, and a longer, denser
	/// firing window than Ring.
	/// </summary>
	public class SuperRing : GameObject {
		
		private com.welsavio.engine.adapters.ImageAdapter ring;
		private com.welsavio.engine.adapters.ImageAdapter spike;
		
		private GameObjectVariables bulletVariables;
		
		private GameObjectCollection gameObjectCollection;
		
		/// <summary>
		/// Scratch objects reused each time; mainPlayerVariables is replaced by the creator's
		/// player reference at every shot.
		/// </summary>
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectVariables mainPlayerVariables = new GameObjectVariables();
		
		public SuperRing(com.welsavio.engine.adapters.ImageAdapter ring, com.welsavio.engine.adapters.ImageAdapter spike, GameObjectCollection gameObjectCollection) {
			this.ring = ring;
			this.spike = spike;
			this.gameObjectCollection = gameObjectCollection;
			bulletVariables = new GameObjectVariables();
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			// Four spikes 90° apart. The first two use anchor (113, 66) and the back two (131,
			// 66). The ring is drawn last so it sits on top.
			spike.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 113, 66, 255, 255, 255, 1);
			spike.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing + 90, 255, 113, 66, 255, 255, 255, 1);
			spike.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing + 180, 255, 131, 66, 255, 255, 255, 1);
			spike.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing + 270, 255, 131, 66, 255, 255, 255, 1);
			ring.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 39, 39);
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.facing += 5;
			
			gameObjectVariables.tmp1++;
			
			// Fires only while tmp1 is between 10 and 90 inclusive.
			if(gameObjectVariables.tmp1 < 10 || gameObjectVariables.tmp1 > 90) {
				return;
			}
			
			// Inside that window, multiples of 13 give shots at 13, 26, 39, 52, 65 and 78, six in
			// all.
			if(gameObjectVariables.tmp1 % 13 != 0) {
				return;
			}
			
			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.y = gameObjectVariables.y;
			bulletVariables.speed = 8;
			bulletVariables.tmp2 = 5;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
			// Aim comes from the offset between the bullet and the player at this moment, so a
			// moving player is tracked shot by shot, but a bullet does not steer after launch.
			bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) -90.0f;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDoubleDark, bulletVariables);
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		/// <summary>
		/// Returns true only when hitsLeft is zero or below, after spawning the explosion at the
		/// enemy's position.
		/// </summary>
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets only the hit count; tmp1 and facing are left as they come.
		/// </summary>
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 3;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
	
	/// <summary>
	/// Lighter variant: two spikes, slower bullets, and a shorter, sparser window.
	/// </summary>
	public class Ring : GameObject {
		
		private com.welsavio.engine.adapters.ImageAdapter ring;
		private com.welsavio.engine.adapters.ImageAdapter spike;
		
		private GameObjectVariables bulletVariables;
		
		private GameObjectCollection gameObjectCollection;
		
		private GameObjectVariables explosionInit = new GameObjectVariables();
		
		private GameObjectVariables mainPlayerVariables;
		
		public Ring(com.welsavio.engine.adapters.ImageAdapter ring, com.welsavio.engine.adapters.ImageAdapter spike, GameObjectCollection gameObjectCollection) {
			this.ring = ring;
			this.spike = spike;
			this.gameObjectCollection = gameObjectCollection;
			bulletVariables = new GameObjectVariables();
		}
		
		/// <summary>
		/// Unlike SuperRing, the ring is drawn first and the two spikes, 180° apart, are drawn over
		/// it. The back spike is anchored at (131, 84).
		/// </summary>
		public void draw(GameObjectVariables gameObjectVariables) {
			ring.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 39, 39);
			
			spike.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 113, 66, 255, 255, 255, 1);
			spike.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing + 180, 255, 131, 84, 255, 255, 255, 1);
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.facing += 5;
			
			gameObjectVariables.tmp1++;
			
			// Window is tmp1 10 to 80 inclusive; with the multiple-of-20 check below, shots fall
			// at 20, 40, 60 and 80, four in all.
			if(gameObjectVariables.tmp1 < 10 || gameObjectVariables.tmp1 > 80) {
				return;
			}
			
			if(gameObjectVariables.tmp1 % 20 != 0) {
				return;
			}
			
			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.y = gameObjectVariables.y;
			// Speed 5 against SuperRing's 8; the bullet's tmp2 is not set here.
			bulletVariables.speed = 5;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
			bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) -90.0f;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				return true;
			}
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 3;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
}
