/*
 * Services that game objects call back into while updating or being hit. They add explosions,
 * enemies, enemy bullets and main bullets, and remove them by number. They find the closest drone
 * or enemy and expose the shared object collection, the main player's variables, sounds and screen
 * texts. Objects also use them to report collected stars and cards.
 */
using com.welsavio.engine.game.audio;
using com.welsavio.engine.game.hud;

namespace com.welsavio.engine.game.objecthandling
{
    public interface GameObjectCreator
	{
        int addExplosion(GameObject gameObject, GameObjectVariables initVariables, int button);
        int addExplosion(GameObject gameObject, GameObjectVariables initVariables);
		int addEnemy(GameObject gameObject, GameObjectVariables initVariables);
        /// <summary>
        /// Enemy bullets also take the firing object's record as mother; BeachBoss passes its own
        /// record when it fires an aimed bullet.
        /// </summary>
        int addEnemyBullet(GameObjectVariables motherVariables, GameObject gameObject, GameObjectVariables initVariables);
        int addMainBullet(GameObject gameObject, GameObjectVariables initVariables);

		bool hit(GameObjectVariables opp);

		void removeEnemy(int number);
        void removeEnemyBullet(int number);
        void removeMainBullet(int number);

		GameObjectVariables getClosestDrone(float x, float y);
		GameObjectVariables getClosestEnemy(float x, float y, int button);

		GameObjectCollection getObjectCollection();

		GameObjectVariables getMainPlayerVariables();

		void neutralizeBullets(GameObjectVariables gameObjectVariables);

		void createStandardExplosion(GameObjectVariables explosionInit);

        void createPlayerExplosion(GameObjectVariables explosionInit, bool withStars);

        void reportStarsCollected(int numStars, int button);

        void createSmallStar(GameObjectVariables starVariables, int button);

        bool isPlayerDead();

        GameObjectVariables getEnemyBulletVariables(int no);

        SoundEffectsCollection getSounds();

        ScreenTexts getScreenTexts();

        void reportCardCollected();

        GameObjectVariables getMainPlayerVariables(bool noDecoy);

        /// <summary>
        /// BeachBoss uses this for its eight death explosions and then plays a single large
        /// explosion sound itself.
        /// </summary>
        void createStandardExplosionWithoutSound(GameObjectVariables explosionInit);

        void setLastDeadButton(int letter);
    }
}
