/*
 * An enemy with a centre piece and four end pieces joined to it by chains, each end firing the
 * same spread bullet pattern. tmp2 is the horizontal offset of the ends and tmp1 the vertical
 * offset of the inner pair, with the outer pair at twice tmp1. draw, update and hit all derive
 * their positions from these two values and x, y. When its hits run out it bursts in a ring of
 * eight explosions.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.lake
{
	/**
	 * swinging gap in the earth
	 * */
	public class Gap : GameObject {
		private ImageAdapter center;
		private ImageAdapter top;
		private ImageAdapter bottom;
		private ImageAdapter chain;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		
		public Gap(ImageAdapter center, ImageAdapter top,
					ImageAdapter bottom, ImageAdapter chain,
					GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.center = center;
			this.top = top;
			this.bottom = bottom;
			this.chain = chain;
		}

		public void draw(GameObjectVariables gameObjectVariables) {
			// Fifteen links (i = 0..14) run from the centre to each of the four ends; with the
			// init values, link 7 sits at x − 75 and at y − 50, y + 50, y − 100 and y + 100.
			for (int i = 0, j = 14; i <= j; i++) {
				int chainX = (int) (gameObjectVariables.x + gameObjectVariables.tmp2 * i / j);
				int chainY = (int) (gameObjectVariables.y - gameObjectVariables.tmp1 * i / j);
				chain.draw(chainX, chainY, 0, 255, 10, 10);
				chainY = (int) (gameObjectVariables.y + gameObjectVariables.tmp1 * i / j);
				chain.draw(chainX, chainY, 0, 255, 10, 10);
				// The shift doubles tmp1 × i before dividing by j, which gives the outer chains.
				chainY =  (int) (gameObjectVariables.y - ((int)(gameObjectVariables.tmp1 * i) << 1) / j);
				chain.draw(chainX, chainY, 0, 255, 10, 10);
				chainY =  (int) (gameObjectVariables.y + ((int)(gameObjectVariables.tmp1 * i) << 1) / j);
				chain.draw(chainX, chainY, 0, 255, 10, 10);
			}

			center.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, 0,
					255, 18, 50);
			top.draw((int) gameObjectVariables.x + (int) gameObjectVariables.tmp2,
					(int) gameObjectVariables.y - (int) gameObjectVariables.tmp1,
					0, 255, top.getWidth() >> 1, top.getHeight() >> 1);
			bottom.draw((int) gameObjectVariables.x + (int) gameObjectVariables.tmp2,
					(int) gameObjectVariables.y + (int) gameObjectVariables.tmp1,
					0, 255, bottom.getWidth() >> 1, bottom.getHeight() >> 1);
			// The outer pair repeats the end images at twice tmp1, with 20 and −20 in the argument
			// the inner pair leaves at 0.
			top.draw((int) gameObjectVariables.x + (int) gameObjectVariables.tmp2,
					(int) gameObjectVariables.y - ((int)gameObjectVariables.tmp1 << 1),
					20, 255, top.getWidth() >> 1, top.getHeight() >> 1);
			bottom.draw((int) gameObjectVariables.x + (int) gameObjectVariables.tmp2,
					(int) gameObjectVariables.y + ((int)gameObjectVariables.tmp1 << 1),
					-20, 255, bottom.getWidth() >> 1, bottom.getHeight() >> 1);
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables,
					(int)getButtonX(gameObjectVariables),
					(int)getButtonY(gameObjectVariables));
		}

		/// <summary>
		/// One bulletPatternVariables serves all four ends. Before each run, setPatternPlace moves
		/// its origin to the next end: inner top, inner bottom, outer bottom, then outer top. time
		/// is decremented after each of the first three runs but not after the last.
		/// </summary>
		public void update(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables) {
			
			setPatternPlace(gameObjectVariables.x + gameObjectVariables.tmp2,
							gameObjectVariables.y - gameObjectVariables.tmp1,
							gameObjectVariables);
			gameObjectCollection.bulletPatternSpread.update(
						gameObjectVariables.bulletPatternVariables,
						gameObjectCreator,
						gameObjectCollection,
						gameObjectVariables);
			gameObjectVariables.bulletPatternVariables.time--;
			
			setPatternPlace(gameObjectVariables.x + gameObjectVariables.tmp2,
							gameObjectVariables.y + gameObjectVariables.tmp1,
							gameObjectVariables);
			gameObjectCollection.bulletPatternSpread.update(
						gameObjectVariables.bulletPatternVariables,
						gameObjectCreator,
						gameObjectCollection,
						gameObjectVariables);
			gameObjectVariables.bulletPatternVariables.time--;

			setPatternPlace(gameObjectVariables.x + gameObjectVariables.tmp2,
							gameObjectVariables.y + ((int)gameObjectVariables.tmp1 << 1),
							gameObjectVariables);
			gameObjectCollection.bulletPatternSpread.update(
						gameObjectVariables.bulletPatternVariables,
						gameObjectCreator,
						gameObjectCollection,
						gameObjectVariables);
			gameObjectVariables.bulletPatternVariables.time--;
			
			setPatternPlace(gameObjectVariables.x + gameObjectVariables.tmp2,
							gameObjectVariables.y - ((int)gameObjectVariables.tmp1 << 1),
							gameObjectVariables);
			gameObjectCollection.bulletPatternSpread.update(
						gameObjectVariables.bulletPatternVariables,
						gameObjectCreator,
						gameObjectCollection,
						gameObjectVariables);
		}

		/// <summary>
		/// The button sits on the centre point, not on an end.
		/// </summary>
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public bool hit(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables) {
			if (gameObjectVariables.hitsLeft <= 0) {
				// Eight explosions 45 degrees apart starting at facing, each three centre heights
				// from the centre (a centre 20 high gives 60). One large explosion sound replaces
				// the eight separate ones.
				for (int rings = 0; rings < 8; rings++) {
					gameObjectVariables.vectorUtil.rotate(
							0,
							center.getHeight() + (center.getHeight() << 1),
							gameObjectVariables.facing + rings * 45);
					explosionInit.x = gameObjectVariables.x
							+ gameObjectVariables.vectorUtil.tmpVectorX;
					explosionInit.y = gameObjectVariables.y
							+ gameObjectVariables.vectorUtil.tmpVectorY;
					gameObjectCreator
							.createStandardExplosionWithoutSound(explosionInit);
				}
				gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);
				return true;
			}
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables,
				GameObjectCreator gameObjectCreator) {
			// With these values the ends lie 150 left of the centre, and 100 and 200 above and
			// below it.
			gameObjectVariables.tmp2 = -150;
			gameObjectVariables.tmp1 = 100;
			gameObjectVariables.hitsLeft = 150;
			// The spread pattern is set up once with the inner top end as origin; update moves it
			// afterwards.
			gameObjectVariables.bulletPatternVariables.numBullets = 8;
			gameObjectVariables.bulletPatternVariables.ringSize = 354.2f;
			gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
			gameObjectVariables.bulletPatternVariables.startTime = 60;
			gameObjectVariables.bulletPatternVariables.endTime = 130;
			setPatternPlace(gameObjectVariables.x + gameObjectVariables.tmp2,
					gameObjectVariables.y - gameObjectVariables.tmp1,
					gameObjectVariables);
			gameObjectCollection.bulletPatternSpread.init(
					gameObjectVariables.bulletPatternVariables, gameObjectCreator,
					gameObjectCollection);
		}

		private void setPatternPlace(float x, float y,
				GameObjectVariables gameObjectVariables) {
			gameObjectVariables.bulletPatternVariables.x = x;
			gameObjectVariables.bulletPatternVariables.y = y;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator,
				GameObjectVariables childVariables,
				GameObjectVariables motherVariables) {
		}
	}
}
