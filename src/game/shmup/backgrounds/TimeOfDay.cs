/*
 * Contract for time-of-day layers drawn at a brightness: base, closer and overlay.
 */
namespace com.welsavio.engine.game.shmup.backgrounds
{
    public interface TimeOfDay
    {
        void draw(float brightness);

        void drawCloser(float brightness);

        void drawOverlay(float brightness);
    }
}
