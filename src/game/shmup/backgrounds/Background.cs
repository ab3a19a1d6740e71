/*
 * Contract for a stage background: update, reset, and draw under a TimeOfDay at a given
 * brightness.
 */
namespace com.welsavio.engine.game.shmup.backgrounds
{
    public interface Background
    {
        void update();

        void draw(TimeOfDay currentTimeOfDay, float brightness);

        void reset();
    }
}
