/*
 * Contract for a bullet pattern: init sets it up from a BulletPatternVariables record, and update
 * is then called repeatedly with the firing object's record as mother.
 */
namespace com.welsavio.engine.game.objecthandling.bulletpatterns
{
    public interface BulletPattern
    {
        void init(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection);
        void update(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, 
			GameObjectCollection gameObjectCollection, 
			GameObjectVariables motherVariables);
    }
}
