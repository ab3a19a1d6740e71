/*
 * Smoke puff behaviour that keeps its state in the shared tmp fields: tmp1 is alpha, tmp2 counts
 * fade steps, tmp3 counts updates and tmp4 is the fade length. The puff drifts in a random
 * direction while growing and spinning. It has no button point and hit always returns false.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.other
{
    public class ExplosionSmoke : GameObject
    {
        private ImageAdapter exp0;

        public ExplosionSmoke(ImageAdapter exp0)
        {
            this.exp0 = exp0;
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            // Drawn centred on its position at 1.5 times the current scale, with tmp1 as alpha and
            // facing as rotation.
            exp0.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, (int)gameObjectVariables.tmp1, exp0.getWidth() >> 1, exp0.getHeight() >> 1, 255, 255, 255, gameObjectVariables.scale * 1.5f);
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.tmp3++;
            if (gameObjectVariables.tmp3 >= 20)
            {
                // From the 20th update on, alpha drops by 255/tmp4 per update and the puff is
                // removed after tmp4 fade steps. With tmp4 = 51 it fades 5 per update and is gone
                // on update 70.
                gameObjectVariables.tmp1 -= 255 / gameObjectVariables.tmp4;
                gameObjectVariables.tmp2++;
                if (gameObjectVariables.tmp2 >= gameObjectVariables.tmp4)
                {
                    gameObjectVariables.gameObject = null;
                }
            }
            // Scale grows by 0.008 per update from its starting 0.8, and facing turns by 1 per
            // update.
            gameObjectVariables.scale += 0.008f;
            gameObjectVariables.facing -= 1;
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
            gameObjectVariables.tmp1 = 255;
            gameObjectVariables.scale = 0.8f;
            // Fade length is 40 plus up to 16 random steps. tmp2 and tmp3 are not set here and
            // keep the values copied from the template.
            gameObjectVariables.tmp4 = 40 + (float)(Main.math.random() * 16);
            gameObjectVariables.direction = (float)(Main.math.random() * 360);
            gameObjectVariables.speed = (float)(Main.math.random() * 5);
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }
}
