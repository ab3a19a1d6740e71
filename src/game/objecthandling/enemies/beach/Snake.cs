/*
 * A snake enemy whose tail is drawn from its own recent path. Each update writes the head's
 * position and facing into the pastPositions ring buffer and advances pastPositionIndex, which
 * then marks the oldest entry. draw, the volley in update and hit all sample the same 10 tail
 * segments from that buffer, so shots and explosions line up with what is drawn. Every 120th
 * frame, each segment fires one bullet whose direction comes from its offset to the main player.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.objecthandling.movement;

namespace com.welsavio.engine.game.objecthandling.enemies.beach {
	public class Snake : GameObject {
		private ImageAdapter head;
		private ImageAdapter tail;
		
		private GameObjectCollection gameObjectCollection;
			
		private PositionAndRotationPool positionAndRotationPool;
		private GameObjectVariables bulletVariables;
	
		GameObjectVariables mainPlayerVariables;

		private GameObjectVariables explosionInit = new GameObjectVariables ();

		public Snake (ImageAdapter head, ImageAdapter tail, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;	
			this.head = head;
			this.tail = tail;
			this.positionAndRotationPool = new PositionAndRotationPool ();
			this.bulletVariables = new GameObjectVariables ();
		}

		public void draw (GameObjectVariables gameObjectVariables) {
			{
				int l;
				for (int i = 0; i < 10; i++) {
					// Samples every (pasPosL / 10)th slot, starting at the oldest. With 100 slots
					// and index 37, l runs 37, 47, ..., 97, 7, ..., 27, so i = 0 is the position
					// about 100 frames back.
					l = (i * (gameObjectVariables.pasPosL / 10) + gameObjectVariables.pastPositionIndex) % (gameObjectVariables.pasPosL);
					tail.draw (gameObjectVariables.pastPositions[l].x, gameObjectVariables.pastPositions[l].y, gameObjectVariables.pastPositions[l].rotation, 255, tail.getWidth () >> 1, tail.getHeight () >> 1);
				}
			}
			
			head.draw ((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 51, 43);
		}
		
		public void drawButton (GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw (gameObjectVariables, (int)getButtonX (gameObjectVariables), (int)getButtonY (gameObjectVariables));
		}

		public void update (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.pastPositions[gameObjectVariables.pastPositionIndex].x = (int)gameObjectVariables.x;
			gameObjectVariables.pastPositions[gameObjectVariables.pastPositionIndex].y = (int)gameObjectVariables.y;
			gameObjectVariables.pastPositions[gameObjectVariables.pastPositionIndex].rotation = gameObjectVariables.facing;
			gameObjectVariables.pastPositionIndex++;
			// Wrapping keeps the index in 0..pasPosL-1, always pointing at the next slot to
			// overwrite, which is the oldest one.
			if (gameObjectVariables.pastPositionIndex == gameObjectVariables.pasPosL) {
				gameObjectVariables.pastPositionIndex = 0;
			}
			// facing is derived from direction with a -90 offset. The history written above
			// therefore holds the previous frame's facing.
			gameObjectVariables.facing = (int)gameObjectVariables.direction - 90;
			
			gameObjectVariables.tmp3++;
			// tmp3 counts frames and both checks must pass. Starting from 0, the first volley
			// comes at 120, then 240, and so on.
			if (gameObjectVariables.tmp3 < 40) {
				return;
			}
			if (gameObjectVariables.tmp3 % 120 != 0) {
				return;
			}
			
			bulletVariables.speed = 6;
			
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables ();
			
			// The same bullet template serves all 10 shots; only its position and direction change
			// per segment.
			bulletVariables.tmp2 = 5;
			{
				int l;
				for (int i = 0; i < 10; i++) {
					l = (i * (gameObjectVariables.pasPosL / 10) + gameObjectVariables.pastPositionIndex) % (gameObjectVariables.pasPosL);
					bulletVariables.x = gameObjectVariables.pastPositions[l].x;
					bulletVariables.y = gameObjectVariables.pastPositions[l].y;
					bulletVariables.direction = - Main.math.atan2 (bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;

					gameObjectCreator.addEnemyBullet (gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
				}
			}
		}

		public float getButtonX (GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}

		public float getButtonY (GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public bool hit (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// Returns true only once hitsLeft is zero or below. It first sets off one explosion
			// with sound at the head, silent explosions at the 10 tail segments, and then a single
			// large explosion sound.
			if (gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion (explosionInit);
				
				{
					int l;
					for (int i = 0; i < 10; i++) {
						l = (i * (gameObjectVariables.pasPosL / 10) + gameObjectVariables.pastPositionIndex) % (gameObjectVariables.pasPosL);
						explosionInit.x = gameObjectVariables.pastPositions[l].x;
						explosionInit.y = gameObjectVariables.pastPositions[l].y;
						gameObjectCreator.createStandardExplosionWithoutSound (explosionInit);
					}
				}
				gameObjectCreator.getSounds ().largeExplosion.play (0, 0, 50);
				return true;
			}
			return false;
		}
		
		public void init (GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// pasPosL bounds every index into the pooled array, so it must not exceed that array's
			// length.
			gameObjectVariables.pasPosL = 100;
			gameObjectVariables.pastPositions = positionAndRotationPool.getArray ();
			gameObjectVariables.hitsLeft = 350;
			gameObjectVariables.facing = 90;
			gameObjectVariables.tmp1 = 2.3f;
		}

		public void childUpdate (GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
}
