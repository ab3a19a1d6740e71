/*
 * Integer position plus a rotation; pastPositions in GameObjectVariables holds an array of these.
 */
namespace com.welsavio.engine.game.objecthandling
{
    public class PositionAndRotation
    {
        public int x;
        public int y;
        public float rotation;
    }
}
