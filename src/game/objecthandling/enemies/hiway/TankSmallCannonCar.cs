/*
 * An enemy made of two feet and a stack of cylinders. On init it spawns separate tankSmallCannon
 * enemies as its children, and it explodes once its hits run out. init stores the cylinder step in
 * tmp1, which drawCylinders and getButtonY use to place the stack and the button above it.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.hiway
{
	/**
	 * tank that can have up to four cannons
	 * */
	public class TankSmallCannonCar : GameObject {
		private ImageAdapter foot;
		private ImageAdapter cylinder;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables initVariables = new GameObjectVariables();
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private int numberOfCylinders = 4;
		
		public TankSmallCannonCar(ImageAdapter foot, ImageAdapter cylinder,
						GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.foot = foot;
			this.cylinder = cylinder;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator,
				GameObjectVariables childVariables,
				GameObjectVariables motherVariables) {
		}

		private void drawCylinders(GameObjectVariables gameObjectVariables) {
			for (int i = numberOfCylinders - 1; i >= 0; i--) {
				// Drawn from i = 3 down to 0 so the larger, lower cylinders cover the smaller
				// ones. Scale runs from 0.2 at the top to 0.5 at the bottom, and each cylinder is
				// raised i × tmp1 above the feet.
				float scale = 0.5f - i * 0.1f;
				cylinder.draw((int) gameObjectVariables.x + (int) (foot.getWidth() * 1.5f),
						(int) gameObjectVariables.y - (int) (i * gameObjectVariables.tmp1) - foot.getHeight(),
						0, 255, cylinder.getWidth() >> 1, cylinder.getHeight(), 255, 255, 255, scale, 1);
			}
		}

		public void draw(GameObjectVariables gameObjectVariables) {
			drawCylinders(gameObjectVariables);
			// The two feet sit side by side, one foot width apart, and each gets its own random
			// vertical jitter every frame.
			foot.draw((int) gameObjectVariables.x,
					(int) gameObjectVariables.y - (int) (Main.math.random() * 2), 0,
					255, 0, foot.getHeight());
			foot.draw((int) gameObjectVariables.x + foot.getWidth(),
					(int) gameObjectVariables.y - (int) (Main.math.random() * 2), 0,
					255, 0, foot.getHeight());
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables,
					(int)getButtonX(gameObjectVariables),
					(int)getButtonY(gameObjectVariables));
		}

		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x + foot.getWidth() * 1.5f;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			// One step above the highest cylinder, at the stack's x.
			return (int) gameObjectVariables.y - (int) (numberOfCylinders * gameObjectVariables.tmp1) - foot.getHeight();
		}

		public bool hit(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables) {
			// Once no hits are left, one moving explosion spawns at half foot height and true is
			// returned; otherwise false.
			if (gameObjectVariables.hitsLeft <= 0) {
				explosionInit.speed = 80;
				explosionInit.direction = 0;
				explosionInit.tmp2 = 0;
				explosionInit.tmp4 = 20;
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y - (foot.getHeight() >> 1);
				gameObjectCreator.addExplosion(gameObjectCollection.movingExplosionFactory,
						explosionInit);
				return true;
			}
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables,
				GameObjectCreator gameObjectCreator) {
			// Height minus one, so stacked cylinders overlap by a pixel.
			gameObjectVariables.tmp1 = cylinder.getHeight() - 1;
			
			// The same initVariables object is changed and passed again for each cannon; only
			// motherOffsetX and button differ between calls.
			initVariables.x = gameObjectVariables.x;
			initVariables.y = gameObjectVariables.y - foot.getHeight();
			initVariables.button = gameObjectCollection.getRandomButton();
			initVariables.mother = gameObjectVariables;
			initVariables.motherOffsetX = 0;
			initVariables.motherOffsetY = -foot.getHeight();
			gameObjectCreator.addEnemy(gameObjectCollection.tankSmallCannon, initVariables);
			
			// Cannons at offsets 0 and one foot width always, plus half a width from 3 buttons and
			// one and a half widths at exactly 4. That gives 2, 3 or 4 cannons, and 3 when there
			// are more than 4 buttons.
			if (GameDifficultyParameters.numberOfButtons >= 3) {
				initVariables.motherOffsetX = foot.getWidth() >> 1;
				initVariables.button = gameObjectCollection.buttonB;
				initVariables.button = gameObjectCollection.getRandomButton();
				gameObjectCreator.addEnemy(gameObjectCollection.tankSmallCannon, initVariables);
			}
			
			initVariables.motherOffsetX = foot.getWidth();
			initVariables.button = gameObjectCollection.buttonB;
			initVariables.button = gameObjectCollection.getRandomButton();
			gameObjectCreator.addEnemy(gameObjectCollection.tankSmallCannon, initVariables);
			
			if (GameDifficultyParameters.numberOfButtons == 4) {
				initVariables.motherOffsetX = foot.getWidth() + (foot.getWidth() >> 1);
				initVariables.button = gameObjectCollection.buttonB;
				initVariables.button = gameObjectCollection.getRandomButton();
				gameObjectCreator.addEnemy(gameObjectCollection.tankSmallCannon, initVariables);
			}

			gameObjectVariables.hitsLeft = 500;
		}

		public void update(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables) {
		}
	}
}
