/*
 * A spinning enemy with a central body and three tentacles set at -135, -180 and -225 degrees from
 * its facing. Facing drops by 1 each update, so the whole figure turns. The tentacle lengths tmp2,
 * tmp3 and tmp4 start at 20, 40 and 60 and bounce between 0 and the piece width, with steps tmp5,
 * tmp6 and tmp7 of 4 whose sign flips at each limit. Because the lengths start at different
 * values, the tentacles stretch out of step. Every 10th update fires one bullet from beyond each
 * tentacle tip. Drawing and firing use the same angles and lengths, so shots come from where the
 * tentacles appear.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.mountain
{
    public class Tentacle : GameObject
    {
        private ImageAdapter body;
        private ImageAdapter piece;
        private GameObjectCollection gameObjectCollection;
        private GameObjectVariables bulletVariables;
        /// <summary>
        /// One instance serves all three shots. Only x and y change between them, so all three
        /// share speed 3, direction -180 and tmp2 = 5.
        /// </summary>
        private GameObjectVariables explosionInit = new GameObjectVariables();

        public Tentacle(ImageAdapter body, ImageAdapter piece, GameObjectCollection gameObjectCollection)
        {
            this.gameObjectCollection = gameObjectCollection;
            this.body = body;
            this.piece = piece;
            bulletVariables = new GameObjectVariables();
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            drawTentacle(gameObjectVariables, gameObjectVariables.x, gameObjectVariables.y, -135, gameObjectVariables.tmp2);
            drawTentacle(gameObjectVariables, gameObjectVariables.x, gameObjectVariables.y, -180, gameObjectVariables.tmp3);
            drawTentacle(gameObjectVariables, gameObjectVariables.x, gameObjectVariables.y, -225, gameObjectVariables.tmp4);
            body.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, body.getWidth() >> 1, body.getHeight() >> 1);
        }

        /// <summary>
        /// Draws three pieces along one angle: the outer piece at twice the length, the middle one
        /// at the length, then the base at the centre. The base is drawn last, so it sits on top.
        /// The last argument is 0.6 for the outer piece and 0.8 for the middle one.
        /// </summary>
        private void drawTentacle(GameObjectVariables gameObjectVariables, float x, float y, float angle, float length)
        {
            // rotate leaves its result in tmpVectorX/tmpVectorY, which the next line reads before
            // the following rotate overwrites it.
            gameObjectVariables.vectorUtil.rotate(length * 2, 0, gameObjectVariables.facing + angle);
            piece.draw((int)(x + gameObjectVariables.vectorUtil.tmpVectorX), (int)(y + gameObjectVariables.vectorUtil.tmpVectorY), gameObjectVariables.facing + angle, 255, 0, piece.getHeight() >> 1, 255, 255, 255, 1, 0.6f);
            gameObjectVariables.vectorUtil.rotate(length, 0, gameObjectVariables.facing + angle);
            piece.draw((int)(x + gameObjectVariables.vectorUtil.tmpVectorX), (int)(y + gameObjectVariables.vectorUtil.tmpVectorY), gameObjectVariables.facing + angle, 255, 0, piece.getHeight() >> 1, 255, 255, 255, 1, 0.8f);
            piece.draw((int)x, (int)y, gameObjectVariables.facing + angle, 255, 0, piece.getHeight() >> 1, 255, 255, 255, 1);
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.facing--;
            gameObjectVariables.tmp2 += gameObjectVariables.tmp5;
            // The limit is checked after the step is added. For example, with a 64-wide piece,
            // tmp2 climbs 24, 28 ... 64, then the step becomes -4 and it falls back toward 0.
            if (gameObjectVariables.tmp2 >= piece.getWidth() || gameObjectVariables.tmp2 <= 0)
            {
                gameObjectVariables.tmp5 *= -1;
            }
            gameObjectVariables.tmp3 += gameObjectVariables.tmp6;
            if (gameObjectVariables.tmp3 >= piece.getWidth() || gameObjectVariables.tmp3 <= 0)
            {
                gameObjectVariables.tmp6 *= -1;
            }
            gameObjectVariables.tmp4 += gameObjectVariables.tmp7;
            if (gameObjectVariables.tmp4 >= piece.getWidth() || gameObjectVariables.tmp4 <= 0)
            {
                gameObjectVariables.tmp7 *= -1;
            }
            gameObjectVariables.tmp1++;
            // The sound plays on the update where the counter becomes 1.
            if (gameObjectVariables.tmp1 == 1)
            {
                gameObjectCreator.getSounds().enemyFire3.play(0, 0, 50);
            }
            // Three bullets every 10 updates. Each starts at the piece width plus twice that
            // tentacle's length along its angle, which is just past the outer piece. All three fly
            // in direction -180 whatever the tentacle's angle.
            if (gameObjectVariables.tmp1 % 10 == 0)
            {
                bulletVariables.speed = 3;
                bulletVariables.direction = -180;
                bulletVariables.tmp2 = 5;
                gameObjectVariables.vectorUtil.rotate(piece.getWidth() + gameObjectVariables.tmp2 * 2, 0, gameObjectVariables.facing - 135);
                bulletVariables.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
                bulletVariables.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
                gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);

                gameObjectVariables.vectorUtil.rotate(piece.getWidth() + gameObjectVariables.tmp3 * 2, 0, gameObjectVariables.facing - 180);
                bulletVariables.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
                bulletVariables.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
                gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);

                gameObjectVariables.vectorUtil.rotate(piece.getWidth() + gameObjectVariables.tmp4 * 2, 0, gameObjectVariables.facing - 225);
                bulletVariables.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
                bulletVariables.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
                gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
            }
        }

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.x;
        }

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            // The button sits 16 below the body's centre.
            return gameObjectVariables.y + 16;
        }

        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            if (gameObjectVariables.hitsLeft <= 0)
            {
                explosionInit.x = gameObjectVariables.x;
                explosionInit.y = gameObjectVariables.y;
                gameObjectCreator.createStandardExplosion(explosionInit);
                return true;
            }
            return false;
        }

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.hitsLeft = 200;
            gameObjectVariables.tmp2 = 20;
            gameObjectVariables.tmp3 = 40;
            gameObjectVariables.tmp4 = 60;
            gameObjectVariables.tmp5 = 4;
            gameObjectVariables.tmp6 = 4;
            gameObjectVariables.tmp7 = 4;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {

        }
    }
}
