/*
 * Contract for a movement script: init prepares an object's ScriptVariables, and next advances the
 * script with the creator available.
 */
namespace com.welsavio.engine.game.objecthandling.movement
{
    public interface Script
    {
        void init(GameObjectVariables variables, ScriptVariables script);
        void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script);
    }
}
