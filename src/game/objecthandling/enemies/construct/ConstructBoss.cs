/*
 * Runs a two-phase boss: a body at (x, y) joined by 24 chain links to a ship at (tmp4, tmp5) that
 * slides in from the right and bobs up and down. tmp2 is the phase. Phase 0 draws the bottom piece
 * and fires a spread pattern that restarts every 240 updates. When its hits first run out, it
 * explodes, gets 3000 new hits, sets script pos to 2 and switches to rings of half-moon bullets.
 * The second depletion spawns the boss antagonist, and hit then returns true. explosionInit and
 * bulletVariables are templates that get reused for every spawn.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.construct
{
	public class ConstructBoss: GameObject
	{
		private ImageAdapter constructBossBottom;
		private ImageAdapter constructBossTop;
		private ImageAdapter constructBossShip;
		private ImageAdapter chain;
		
		GameObjectCollection gameObjectCollection;
		
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectVariables bulletVariables = new GameObjectVariables();
		
		public ConstructBoss(ImageAdapter chain, ImageAdapter constructBossShip, ImageAdapter constructBossBottom, ImageAdapter constructBossTop, GameObjectCollection gameObjectCollection)
		{
			this.chain = chain;
			this.constructBossBottom = constructBossBottom;
			this.constructBossTop = constructBossTop;
			this.constructBossShip = constructBossShip;
			
			this.gameObjectCollection = gameObjectCollection;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			drawChainedShip(gameObjectVariables);
			constructBossTop.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 205, 82);
			if(gameObjectVariables.tmp2 == 0) {
				constructBossBottom.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 210, 19);
			}
		}
		
		private void drawChainedShip(GameObjectVariables gameObjectVariables) {
			float xx, yy;
			int max = 24;
			
			// The links are spaced evenly from the body toward the ship. Because i stops at 23,
			// the last link sits one step short of the ship.
			float dx = (gameObjectVariables.tmp4 - gameObjectVariables.x) / max;
			float dy = (gameObjectVariables.tmp5 - gameObjectVariables.y) / max;
			
			for(int i = 0; i < max; i++) {
				xx = gameObjectVariables.x + dx * i;
				yy = gameObjectVariables.y + dy * i;
				chain.draw((int)xx, (int)yy, 0, 255, chain.getWidth() >> 1, chain.getHeight() >> 1);
			}
			
			// The ship's origin is 24 pixels in from its right edge, at half its height.
			constructBossShip.draw((int)gameObjectVariables.tmp4, (int)gameObjectVariables.tmp5, 0, 255, constructBossShip.getWidth() - 24, constructBossShip.getHeight() >> 1);
		}
		
		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables),(int)getButtonY(gameObjectVariables));
			
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}
		
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft <= 0) {
				explosionInit.speed = 80;
				explosionInit.direction = 0;
				explosionInit.tmp2 = 0;
				explosionInit.tmp4 = 20;
				explosionInit.x = gameObjectVariables.x - (constructBossTop.getWidth() >> 1);
				explosionInit.y = gameObjectVariables.y;
				// The explosion is placed at the left edge of the top piece, with speed 80,
				// direction 0 and tmp4 20 passed to the moving explosion factory.
				gameObjectCreator.addExplosion(gameObjectCollection.movingExplosionFactory, explosionInit); 
				gameObjectVariables.tmp2++;
				if(gameObjectVariables.tmp2 == 2) {
					explosionInit.x = gameObjectVariables.x;
					explosionInit.y = gameObjectVariables.y;
					// On the second depletion the antagonist is added at the body position, set to
					// the construct variant.
					gameObjectCollection.bossAntagonist.currentBoss = BossAntagonist.CONSTRUCT;
					gameObjectCreator.addEnemy(gameObjectCollection.bossAntagonist, explosionInit);					
					return true;
				} else {
					// Refills the hits for phase 1 and clears the bullets already in flight.
					gameObjectVariables.hitsLeft = 3000;
					gameObjectVariables.scriptVariables.pos = 2;
					gameObjectCreator.neutralizeBullets(gameObjectVariables);
				}
				
			}
			return false;
		}
		
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// Firing waits until tmp3 climbs from -240 to 0. tmp1 starts at -120, so the first
			// pattern restart comes after 360 firing updates, and each later one after 240.
			gameObjectVariables.tmp1 = -120;
			gameObjectVariables.tmp3 = -240;
			gameObjectVariables.tmp2 = 0;
			// The ship starts one ship width past x = 1280. update then moves it left by 1 per
			// update until it reaches 1280 minus half its width.
			gameObjectVariables.tmp4 = 1280 + constructBossShip.getWidth();
			gameObjectVariables.tmp5 = 180;
			gameObjectVariables.tmp6 = 0;
			gameObjectVariables.hitsLeft = 4000;
			
			initBulletPatt(gameObjectCreator, gameObjectVariables);
		}
		
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.tmp4 > 1280 - (constructBossShip.getWidth() >> 1)) {
				gameObjectVariables.tmp4--;
			}
			gameObjectVariables.tmp6++;
			// tmp6 counts updates, and the ship bobs up to 40 pixels around y = 180.
			gameObjectVariables.tmp5 = 180 + Main.math.sin(gameObjectVariables.tmp6) * 40;
			// facing rises on every update. It turns the spread pattern's start direction
			// (negated) and the phase 1 ring.
			gameObjectVariables.facing++;
			
			gameObjectVariables.tmp3++;
			// Phase 0 feeds the current body position and rotation into the spread pattern on
			// every update once the start delay has passed.
			if(gameObjectVariables.tmp3 >= 0 && gameObjectVariables.tmp2 == 0) {
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				gameObjectVariables.bulletPatternVariables.ringStartDirection = -gameObjectVariables.facing;
				gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
				gameObjectVariables.tmp1++;
				if(gameObjectVariables.tmp1 == 240) {
					initBulletPatt(gameObjectCreator, gameObjectVariables);
					gameObjectVariables.tmp1 = 0;
				}
			} else if(gameObjectVariables.tmp2 == 1 && gameObjectVariables.tmp3 % 15 == 0) {
				for(int i = 0; i < 19; i++) {
					bulletVariables.x = getButtonX(gameObjectVariables);
					bulletVariables.y = getButtonY(gameObjectVariables);
					bulletVariables.tmp2 = 12;
					bulletVariables.direction = -90 - i * 20+ gameObjectVariables.facing;
					bulletVariables.speed = 6;
					bulletVariables.facing = 0;
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
				}
			}
		}
		
		private void initBulletPatt(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
			gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
			gameObjectVariables.bulletPatternVariables.numBullets = 50;
			gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
			gameObjectVariables.bulletPatternVariables.startTime = 20;
			gameObjectVariables.bulletPatternVariables.endTime = 180;
			
			
			// The ring spans 360 degrees minus one bullet's share of the circle, so the last
			// bullet does not land on the first.
			gameObjectVariables.bulletPatternVariables.ringSize = 360 -  360/gameObjectVariables.bulletPatternVariables.numBullets;
			gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
		}
	}
}
