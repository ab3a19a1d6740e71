/*
 * Behaviour contract for game objects. An object's state, such as position, facing, hits left and
 * timers, lives in the GameObjectVariables record passed to every call. Update, hit and init also
 * get the GameObjectCreator so they can spawn objects. childUpdate receives both a child record
 * and its mother record.
 */
namespace com.welsavio.engine.game.objecthandling
{
    public interface GameObject
    {
        void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables);
        void draw(GameObjectVariables gameObjectVariables);
        void drawButton(GameObjectVariables gameObjectVariables);
        float getButtonX(GameObjectVariables gameObjectVariables);
        float getButtonY(GameObjectVariables gameObjectVariables);
        bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables);
        void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator);
        void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables);
    }
}
