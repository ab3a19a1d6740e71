/*
 * A short-lived explosion sprite. init gives it a random direction and speed (random values scaled
 * by 360 and 3) and a scale of 0.2. Each update adds 24 to tmp2, shrinks the scale by 0.02, turns
 * it by -2 and moves it. The fourth draw argument, 255 - tmp2, falls as tmp2 grows. Starting from
 * tmp2 = 0, the ninth update reaches 216, at which point gameObject is cleared; the scale is then
 * 0.02, so it never goes negative.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.other
{
    public class Explosion2 : GameObject
    {
        private ImageAdapter exp0;

        public Explosion2(ImageAdapter exp0)
        {
            this.exp0 = exp0;
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            exp0.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255 - (int)gameObjectVariables.tmp2, exp0.getWidth() >> 1, exp0.getHeight() >> 1, 255, 255, 255, gameObjectVariables.scale);
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.tmp2 += 24;
            gameObjectVariables.scale -= 0.02f;
            if (gameObjectVariables.tmp2 >= 210)
            {
                // Clearing gameObject is this object's only end condition. The rest of the update
                // still runs on the same frame.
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
            gameObjectVariables.scale = 0.2f;

            gameObjectVariables.direction = (float)Main.math.random() * 360;
            gameObjectVariables.speed = (float)Main.math.random() * 3;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {

        }
    }
}
