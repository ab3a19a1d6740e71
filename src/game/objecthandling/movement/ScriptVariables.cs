/*
 * Working state owned by one object's movement script: pos holds the phase in scripts such as
 * SneakFromBelow, and reset zeroes every field before init.
 */
namespace com.welsavio.engine.game.objecthandling.movement
{
    public class ScriptVariables
    {
        public int pos;
        public int var0;
        public int var1;
        public int var2;
        public float fvar0;
        public float fvar1;
        public float fvar2;

        public void reset()
        {
            pos = var0 = var1 = var2 = 0;
            fvar0 = fvar1 = fvar2 = 0;
        }
    }
}
