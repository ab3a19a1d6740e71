/*
 * Drives the beach boss. init sets 4000 hits, shifts the boss 300 to the right and arms a spread
 * bullet pattern. update swings facing between 0 and 45; after a 430-update delay it runs the
 * spread every update, re-arms it every 130 updates and adds one aimed bullet 90 updates into each
 * cycle. draw renders three wings per side, mirroring the left ones, beneath the body. Once
 * hitsLeft runs out, hit scatters explosions, drops a card pickup and spawns the boss antagonist
 * in the boss's place.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.objecthandling.bulletpatterns;

namespace com.welsavio.engine.game.objecthandling.enemies.beach
{
	public class BeachBoss : GameObject
	{
		private ImageAdapter baseImage;
		private ImageAdapter wing;
		private GameObjectCollection gameObjectCollection;
		/// <summary>
		/// Scratch record reused for every explosion and for the antagonist spawned in hit; its x
		/// and y are overwritten before each add call.
		/// </summary>
		private GameObjectVariables explosionInit = new GameObjectVariables();
		/// <summary>
		/// Scratch record for the aimed bullet fired in update; only the fields set there change
		/// between shots.
		/// </summary>
		private GameObjectVariables bulletVariables = new GameObjectVariables();
		private GameObjectVariables mainPlayerVariables;

		public BeachBoss(ImageAdapter baseImage, ImageAdapter wing, GameObjectCollection gameObjectCollection)
		{
			this.baseImage = baseImage;
			this.wing = wing;
			this.gameObjectCollection = gameObjectCollection;
		}
        
        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables,
                GameObjectVariables motherVariables)
        {
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {        
            // Right-side wings pivot on their bottom centre (half width, full height) and tilt by
            // 1.5, 1 and 0.5 times facing, the outermost tilting most.
            wing.draw((int) gameObjectVariables.x+190, (int) gameObjectVariables.y + 60, gameObjectVariables.facing*1.5f,255, wing.getWidth()>>1, wing.getHeight());
            wing.draw((int) gameObjectVariables.x+170, (int) gameObjectVariables.y + 50, gameObjectVariables.facing,255, wing.getWidth()>>1, wing.getHeight());
            wing.draw((int) gameObjectVariables.x+150, (int) gameObjectVariables.y + 40, gameObjectVariables.facing/2,255, wing.getWidth()>>1, wing.getHeight());

            // Left-side wings mirror the right ones: a negated angle and a scaleX of -1 flip them
            // about the same pivot.
            wing.draw((int) gameObjectVariables.x-190, (int) gameObjectVariables.y + 60, -gameObjectVariables.facing*1.5f,255, wing.getWidth()>>1, wing.getHeight(),255,255,255,-1,1);
            wing.draw((int) gameObjectVariables.x-170, (int) gameObjectVariables.y + 50, -gameObjectVariables.facing,255, wing.getWidth()>>1, wing.getHeight(),255,255,255,-1,1);
            wing.draw((int) gameObjectVariables.x-150, (int) gameObjectVariables.y + 40, -gameObjectVariables.facing/2,255, wing.getWidth()>>1, wing.getHeight(),255,255,255,-1,1);
            
            // The body is drawn last, so it lies over the wing roots.
            baseImage.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, 0, 255, 239, 326);
        }

	public void drawButton(GameObjectVariables gameObjectVariables)
	{
		gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables),
				(int)getButtonY(gameObjectVariables));
	}

		/// <summary>
		/// The button sits at the boss position, which update and initBulletPatt also use as the
		/// bullet origin.
		/// </summary>
		public float getButtonX(GameObjectVariables gameObjectVariables)
		{
                return gameObjectVariables.x;
		}

		public float getButtonY(GameObjectVariables gameObjectVariables)
		{
                return gameObjectVariables.y;
		}

		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// Returns true once hitsLeft is zero or below; otherwise nothing is spawned and false
			// is returned.
			if (gameObjectVariables.hitsLeft <= 0)
			{
				explosionInit.x = gameObjectVariables.x-300;
				explosionInit.y = gameObjectVariables.y-300;
				gameObjectCreator.addExplosion(gameObjectCollection.cardPickUp, explosionInit);
				// Places eight explosions 45 apart, starting at the current facing, on a circle of
				// radius 150 around the boss; rotate leaves the offset in tmpVectorX and
				// tmpVectorY.
				for(int i=0; i< 8; i++)
				{
					gameObjectVariables.vectorUtil.rotate(0, 150, gameObjectVariables.facing + i*45);
					
					explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
					explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;

					gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				}
				
				// The eight explosions are silent, so one large explosion sound plays here at
				// priority 50.
				gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);
				
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				// The shared bossAntagonist object is tagged BEACH before being added, so that
				// setting is in place when addEnemy runs.
				gameObjectCollection.bossAntagonist.currentBoss = BossAntagonist.BEACH;
				gameObjectCreator.addEnemy(gameObjectCollection.bossAntagonist, explosionInit);

				
				return true;
			}
			return false;
		}

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            // tmp3 counts up from -430; no bullets fire until it reaches 0, and its negation
            // rotates the ring start afterwards.
            gameObjectVariables.tmp3 = -430;
            // tmp1 runs the fire cycle once tmp3 reaches 0. Starting at -270, it hits 90 after 360
            // updates and 130 after 400, then cycles from 0 to 130.
            gameObjectVariables.tmp1 = -270;
            // tmp2 is the per-update change in facing and is flipped at the 0 and 45 limits.
            gameObjectVariables.tmp2 = 1;
            
            gameObjectVariables.hitsLeft = 4000;
            gameObjectVariables.x += 300;
            
            // Arms the spread at init with ringStartDirection 430, taken from tmp3 = -430.
            initBulletPatt(gameObjectCreator, gameObjectVariables);
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
        	gameObjectVariables.facing+=gameObjectVariables.tmp2;
        	// Reverses the swing at either limit: for example, facing 44 + 1 = 45 flips tmp2 to
        	// -1, so the next update goes back to 44.
        	if(gameObjectVariables.facing>=45 || gameObjectVariables.facing<=0)
        		gameObjectVariables.tmp2 *= -1;


        	gameObjectVariables.tmp3++;
            if (gameObjectVariables.tmp3 >= 0)
			{
				gameObjectVariables.bulletPatternVariables.x = getButtonX(gameObjectVariables);
				gameObjectVariables.bulletPatternVariables.y = getButtonY(gameObjectVariables);
				// tmp3 grows by one each update, so the ring start moves one unit lower each time
				// and the spread turns steadily.
				gameObjectVariables.bulletPatternVariables.ringStartDirection = -gameObjectVariables.tmp3;
				gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
				
				gameObjectVariables.tmp1++;
				// The reset to 0 comes before the check for 90, so the re-arm and the aimed shot
				// never happen in the same update.
				if(gameObjectVariables.tmp1==130)
				{
					initBulletPatt(gameObjectCreator, gameObjectVariables);
					gameObjectVariables.tmp1 = 0;
				}

				if(gameObjectVariables.tmp1==90)
				{
					bulletVariables.x = getButtonX(gameObjectVariables);
					bulletVariables.y =getButtonY( gameObjectVariables);
					bulletVariables.tmp2 = 3;
					mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
					// The direction comes from the boss-minus-player offset, aiming the bullet at
					// where the player is at this moment.
					bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;
					bulletVariables.speed = 4;
					bulletVariables.facing = 0;
					// The boss passes its own record as the bullet's mother.
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing,
							bulletVariables);
				}


            }
            
            
        }
        
        

		private void initBulletPatt(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.bulletPatternVariables.x = getButtonX(gameObjectVariables);
			gameObjectVariables.bulletPatternVariables.y = getButtonY(gameObjectVariables);
			gameObjectVariables.bulletPatternVariables.numBullets = 50;
			gameObjectVariables.bulletPatternVariables.ringStartDirection = -gameObjectVariables.tmp3;
			gameObjectVariables.bulletPatternVariables.startTime = 20;
			gameObjectVariables.bulletPatternVariables.endTime = 100;
			// The ring spans 360 less one bullet spacing, so the first and last of the 50 bullets
			// do not land on the same direction.
			gameObjectVariables.bulletPatternVariables.ringSize = 360 - 360 / gameObjectVariables.bulletPatternVariables.numBullets;
			gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
		}
	}
}
