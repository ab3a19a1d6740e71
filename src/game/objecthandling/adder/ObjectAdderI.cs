/*
 * Contract for level generation: it builds normal, boss or super-stage levels, decides when an
 * update is due, takes cluster updates with a GameObjectManager and signals when the goal sign is
 * due.
 */
namespace com.welsavio.engine.game.objecthandling.adder
{
    public interface ObjectAdderI
    {
        void generateBossLevel();
        void generateSuperStage();
        void generateLevel();
        bool update(int clusterNumber, GameObjectManager gameObjectManager);
        bool isSuperStage();
        bool timeToUpdate(int currentTimer, GameObjectManager gameObjectManager);
        void setMaxLevelSize(int max);
        bool timeForGoalSign(int clusterNumber);
    }
}
