/*
 * Three-phase movement script tracked in script.pos. The object starts at speed 32 along direction
 * -90 and slows by 1 per step until it stops, then waits 280 steps. After that it speeds up in
 * reverse to -16 and is removed once y passes 820.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
    public class SneakFromBelow : Script
    {
        public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
        {
            if (script.pos == 0)
            {
                // Starting from 32, the first step moves 31 units and speed reaches 0 on the 32nd
                // step, so phase 0 covers 31 down to 1, 496 units in all.
                variables.speed -= 1;
                if (variables.speed == 0)
                {
                    ++script.pos;
                }
            }
            else if (script.pos == 1)
            {
                ++script.var0;
                if (script.var0 == 280)
                {
                    ++script.pos;
                }
            }
            else if (script.pos == 2)
            {
                if (variables.speed > -16)
                {
                    variables.speed -= 1;
                }
                if (variables.y > 820)
                {
                    variables.gameObject = null;
                    return;
                }
            }
            variables.moveWithSpeedAndDirection();
        }

        public void init(GameObjectVariables variables, ScriptVariables script)
        {
            variables.direction = -90;
            variables.speed = 32;
            script.var0 = 0;
        }
    }
}
