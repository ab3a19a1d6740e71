/*
 * Forest boss. init spawns two child bullets linked back to the boss through mother, starts a
 * spread bullet pattern and sets 4000 hits. update uses tmp1 as a frame counter: it re-anchors the
 * pattern to the boss each frame and restarts the pattern every 400 frames. draw reads the same
 * tmp1 to animate the feathers through featherTab. hit ends the fight by spawning a card pickup, a
 * ring of explosions and a bossAntagonist enemy tagged FOREST.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.hud;
namespace com.welsavio.engine.game.objecthandling.enemies.forest {
	public class Boss1 : GameObject {
		
		private GameObjectCollection gameObjectCollection;
		/// <summary>
		/// Scratch variables shared by both child-bullet spawns in init; the second spawn keeps the
		/// x and mother left over from the first.
		/// </summary>
		private GameObjectVariables bossBullet;
		
		private com.welsavio.engine.adapters.ImageAdapter bossI;
		private com.welsavio.engine.adapters.ImageAdapter featherU;
		private com.welsavio.engine.adapters.ImageAdapter featherD;
		private com.welsavio.engine.adapters.ImageAdapter antagonist;
		
		/// <summary>
		/// Length of featherTab (40 entries); used as the modulus so every feather index stays
		/// inside the table.
		/// </summary>
		private int ftl = 40;
		/// <summary>
		/// One full swing cycle: the values rise to 2, hold, fall through 0 to -2, hold and return
		/// to 0. Feathers add these offsets to a base value.
		/// </summary>
		private int[ ] featherTab = new int[] {0, 0, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 1, 1, 1, 0, 0, 0, 0, -1, -1, -1, -2, -2, -2, -2, -2, -2, -2, -2, -2, -2, -1, -1, -1, 0, 0 };
		
		/// <summary>
		/// Single scratch object reused for every explosion and enemy spawned in hit, so each spawn
		/// must set x and y first.
		/// </summary>
		private GameObjectVariables explosionInit;
		
		public Boss1(com.welsavio.engine.adapters.ImageAdapter antagonist, com.welsavio.engine.adapters.ImageAdapter bossI, com.welsavio.engine.adapters.ImageAdapter featherU, com.welsavio.engine.adapters.ImageAdapter featherD, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.bossI = bossI;
			this.featherU = featherU;
			this.featherD = featherD;
			this.antagonist = antagonist;
			
			bossBullet = new GameObjectVariables();
			
			explosionInit = new GameObjectVariables();
		}
		
		/// <summary>
		/// Returns true only once hitsLeft has reached zero or below; otherwise nothing is spawned.
		/// The order matters: the explosion loop moves explosionInit away from the centre, so x and
		/// y are reset before the antagonist is added.
		/// </summary>
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft <= 0) {
				
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				
				gameObjectCreator.addExplosion(gameObjectCollection.cardPickUp, explosionInit);

				for(int i = 0; i < 8; i++) {
					// Rotates the point (0, 290) by facing plus i*45. i = 0..7 gives eight
					// explosions 45° apart on a circle of radius 290 around the boss.
					gameObjectVariables.vectorUtil.rotate(0, 290, gameObjectVariables.facing + i * 45);
					explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
					explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
					gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				}
				
				gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);
				
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
	
				gameObjectCollection.bossAntagonist.currentBoss = BossAntagonist.FOREST;
				gameObjectCreator.addEnemy(gameObjectCollection.bossAntagonist, explosionInit);
				
				return true;
			}
			return false;
		}

		public void draw(GameObjectVariables gameObjectVariables) {
			// Draw order sets layering: antagonist behind, then the feathers, then the body on
			// top.
			antagonist.draw((int)(gameObjectVariables.x), (int)(gameObjectVariables.y), 0, 255, antagonist.getWidth(), antagonist.getHeight() >> 1);
			drawFeathers(gameObjectVariables);
			bossI.draw((int)(gameObjectVariables.x), (int)(gameObjectVariables.y), 0, 255, 88, 97);
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}
		
		private void drawFeathers(GameObjectVariables gameObjectVariables) {
			// Each feather pair reads featherTab at tmp1 offset by 0, 5, 10 or 15 steps, so the
			// pairs wave out of phase. Each pair adds a base of 0, 10, 20 or 30 to fan the
			// feathers out. The lower feather negates the upper one's value to mirror it. Example:
			// tmp1 = 7 gives index 7 → 2 for the first pair, and index 12 → 2, so 10 + 2 = 12, for
			// the second pair.
			featherU.draw((int)(gameObjectVariables.x), (int)(gameObjectVariables.y) - 54, featherTab[(int)gameObjectVariables.tmp1 % ftl], 255, 22, 224);
			featherD.draw((int)(gameObjectVariables.x), (int)(gameObjectVariables.y) + 57, -featherTab[(int)gameObjectVariables.tmp1 % ftl], 255, 22, 28);
			featherU.draw((int)(gameObjectVariables.x) + 25, (int)(gameObjectVariables.y) - 64, 10 + featherTab[((int)gameObjectVariables.tmp1 + 5) % ftl], 255, 22, 224);
			featherD.draw((int)(gameObjectVariables.x) + 25, (int)(gameObjectVariables.y) + 67, -10 - featherTab[((int)gameObjectVariables.tmp1 + 5) % ftl], 255, 22, 28);
			featherU.draw((int)(gameObjectVariables.x) + 50, (int)(gameObjectVariables.y) - 70, 20 + featherTab[((int)gameObjectVariables.tmp1 + 10) % ftl], 255, 22, 224);
			featherD.draw((int)(gameObjectVariables.x) + 50, (int)(gameObjectVariables.y) + 73, -20 - featherTab[((int)gameObjectVariables.tmp1 + 10) % ftl], 255, 22, 28);
			featherU.draw((int)(gameObjectVariables.x) + 75, (int)(gameObjectVariables.y) - 73, 30 + featherTab[((int)gameObjectVariables.tmp1 + 15) % ftl], 255, 22, 224);
			featherD.draw((int)(gameObjectVariables.x) + 75, (int)(gameObjectVariables.y) + 76, -30 - featherTab[((int)gameObjectVariables.tmp1 + 15) % ftl], 255, 22, 28);
		}

		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			
			// First child bullet: 390 left of and 270 above the boss. The second differs only in y
			// and in the signs or values of tmp5 and tmp2.
			bossBullet.x = gameObjectVariables.x - 390;
			bossBullet.y = gameObjectVariables.y - 270;
			bossBullet.tmp5 = -5;
			bossBullet.tmp1 = -71;
			bossBullet.tmp2 = -80;
			bossBullet.mother = gameObjectVariables;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletBoss1, bossBullet);
			
			bossBullet.y = gameObjectVariables.y + 270;
			bossBullet.tmp5 = 5;
			bossBullet.tmp1 = -71;
			bossBullet.tmp2 = 81;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletBoss1, bossBullet);
			
			gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
			gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
			gameObjectVariables.bulletPatternVariables.numBullets = 40;
			// Integer division: 360/40 = 9, so ringSize is 351. The 40 bullets span 351° at 9°
			// apart, and the last one does not land on the first.
			gameObjectVariables.bulletPatternVariables.ringSize = 360 - 360 / gameObjectVariables.bulletPatternVariables.numBullets;
			gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
			gameObjectVariables.bulletPatternVariables.startTime = 20;
			gameObjectVariables.bulletPatternVariables.endTime = 220;
			gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
			
			// Health pool that hit checks for zero or below.
			gameObjectVariables.hitsLeft = 4000;
			
			// tmp1 is the frame counter used by update and by the feather animation in draw.
			gameObjectVariables.tmp1 = 0;
			gameObjectVariables.tmp2 = 1;
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			
			gameObjectVariables.tmp1++;

			// The pattern keeps its own copy of the position, so it is refreshed each frame before
			// update and the bullets follow a moving boss.
			gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
			gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
			gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
			
			// Restarts the spread pattern when tmp1 is 400, 800, 1200 and so on.
			if(gameObjectVariables.tmp1 % 400 == 0) {
				gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
			}
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
}
