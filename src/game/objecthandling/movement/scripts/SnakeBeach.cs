/*
 * Steers an enemy in cycles counted by script.var0, with script.var1 counting finished cycles.
 * Ticks 61 to 240 of a cycle home toward the main player at speed 4; the rest move straight at
 * speed 6, and at tick 250 the cycle restarts. After five cycles the object turns toward direction
 * 180 and is removed once x drops below -200.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
    public class SnakeBeach : Script
    {
        GameObjectVariables mainPlayerVariables;
        float toDir;
        public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
        {
            script.var0++;
            if (script.var0 > 60 && script.var0 <= 60 + 180)
            {
                mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
                toDir = -Main.math.atan2(variables.x - mainPlayerVariables.x, variables.y - mainPlayerVariables.y) - 90;
                // Turns by a fixed 3 per tick in whichever direction calculateRotationDirection
                // picks, not straight to toDir.
                variables.direction += 3 * calculateRotationDirection(variables.direction, toDir);
                variables.speed = 4;
            }
            else
            {
                variables.speed = 6;
                // Reached on the first tick after the fifth reset, since var0 is then 1 and
                // outside the homing window.
                if (script.var1 == 5)
                {
                    script.var0 = 400; //not reset it, game over
                    toDir = 180;
                    variables.direction += 3 * calculateRotationDirection(variables.direction, toDir);
                    variables.speed = 6;
                }
                else if (script.var0 == 60 + 180 + 10)
                {
                    script.var0 = 0;
                    script.var1++;
                }
            }
            if (variables.x < -200)
            {
                variables.gameObject = null;
            }
            else
            {
                variables.moveWithSpeedAndDirection();
            }

        }

        public void init(GameObjectVariables variables, ScriptVariables script)
        {
            variables.direction = 180;
            variables.speed = 5;
            script.var0 = 0;
            script.var1 = 0;
        }

        private float calculateRotationDirection(float fromRot, float toRot)
        {
            // The difference is wrapped into [-180, 180): from 170 to -170 gives 340, wrapped to
            // -20, so the result is 1 and the turn crosses 180 instead of going the long way.
            float rotL = fromRot - toRot;
            if (rotL >= 180f)
            {
                rotL -= 360f;
            }
            if (rotL < -180f)
            {
                rotL += 360f;
            }
            if (rotL > 0f)
            {
                return -1f;
            }
            else if (rotL < 0f)
            {
                return 1f;
            }
            else
            {
                return 0f;
            }
        }
    }
}
