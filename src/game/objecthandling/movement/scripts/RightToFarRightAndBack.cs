/*
 * Four-phase movement script driven by script.pos: speed drops from 20 by 1 per update until it
 * reaches 4 after 16 updates, then the object moves until x is at most 1000, waits 180 updates at
 * speed 0 and finally leaves at speed -4, being removed once x exceeds 1400.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
	public class RightToFarRightAndBack : Script
	{
		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
		{
			if (script.pos == 0)
			{
				variables.speed--;
				if (variables.speed == 4)
				{
					script.pos++;
				}
			} else if (script.pos == 1)
			{
				if (variables.x <= 1000)
				{
					script.pos++;
					variables.speed = 0;
				}
			} else if (script.pos == 2)
			{
				script.var0++;
				if (script.var0 == 180)
				{
					script.pos++;
					// A negative speed on direction -180 moves it back the way it came.
					variables.speed = -4;
				}
			} else if (script.pos == 3)
			{
				if (variables.x > 1400)
				{
					variables.gameObject = null;
					return;
				}
			}

			variables.moveWithSpeedAndDirection();
		}
		public void init(GameObjectVariables variables, ScriptVariables script)
		{
			variables.direction = -180;
			variables.speed = 20;
			script.var0 = 0;
		}
	}
}
