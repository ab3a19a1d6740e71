/*
 * Short explosion effect that drifts in a random direction at a random speed of up to 5. Each
 * update raises tmp2 by 4, lowers scale by 0.025 and turns facing by -2; the effect ends once tmp2
 * reaches 96, which takes 24 updates from 0. While tmp1 is at most 1, only an unrotated flash of
 * exp0 is drawn. After that three layers fade with tmp2: exp2 grows as scale shrinks, exp0 shrinks
 * with it and exp1 grows as its inverse.
 */
using com.welsavio.engine.adapters;
namespace com.welsavio.engine.game.objecthandling.other
{
	public class Explosion1 : GameObject
	{
		private ImageAdapter exp0;
		private ImageAdapter exp1;
		private ImageAdapter exp2;

		public Explosion1(ImageAdapter exp0, ImageAdapter exp1, ImageAdapter exp2)
		{
			this.exp0 = exp0;
			this.exp1 = exp1;
			this.exp2 = exp2;
		}
		public void draw(GameObjectVariables gameObjectVariables)
		{
			if (gameObjectVariables.tmp1 <= 1)
			{
				exp0.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, exp0.getWidth() >> 1, exp0.getHeight() >> 1, 0, 0, 0, gameObjectVariables.scale);
			}
			else
			{
				// The alpha 96 - tmp2 reaches 0 just as the effect is removed; at scale 1 this
				// layer is drawn at (1.5 - 1) * 2.5 = 1.25.
				exp2.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing,
					96 - (int)gameObjectVariables.tmp2,
					exp0.getWidth() >> 1, exp0.getHeight() >> 1, 255, 255, 255, (1.5f - gameObjectVariables.scale) * 2.5f);

				exp0.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing,
					255 - (int)gameObjectVariables.tmp2,
					exp0.getWidth() >> 1, exp0.getHeight() >> 1, 255, 255, 255, (gameObjectVariables.scale) * 2.5f);

				// 1 / scale grows as scale falls, so this faint layer expands while the others
				// fade.
				exp1.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0,
					(255 - (int)gameObjectVariables.tmp2) / 4,
					exp1.getWidth() >> 1, exp1.getHeight() >> 1, 255, 255, 255, 1 / (gameObjectVariables.scale));
			}
		}
		public void drawButton(GameObjectVariables gameObjectVariables)
		{
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.tmp2 += 4;
			gameObjectVariables.scale -= 0.025f;
			if (gameObjectVariables.tmp2 >= 96)
			{
				// The rest of this update still runs after removal is signalled.
				gameObjectVariables.gameObject = null;
			}
			gameObjectVariables.tmp1++;
			gameObjectVariables.facing -= 2;
			gameObjectVariables.moveWithSpeedAndDirection();
		}
		public float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return 0;
		}
		public float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return 0;
		}
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			return false;
		}
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			gameObjectVariables.direction = (float)Main.math.random() * 360;
			gameObjectVariables.speed = (float)Main.math.random() * 5;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
	}
}
