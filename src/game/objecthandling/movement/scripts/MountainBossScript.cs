/*
 * Slides the object left by 2 on each call while x is above 980, then clears the shared
 * scrollBackground flag and leaves x alone. Example: starting at 1000, ten calls bring x to 980
 * and the eleventh stops the scrolling. Nothing here sets the flag back to true.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
    public class MountainBossScript : Script
    {
        public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
        {
            if (variables.x > 980)
            {
                variables.x -= 2;
            }
            else
            {
                GameDifficultyParameters.scrollBackground = false;
            }
        }

        public void init(GameObjectVariables variables, ScriptVariables script)
        {
            variables.direction = 0;
            variables.speed = 0;
            script.var0 = 0;
        }
    }
}
