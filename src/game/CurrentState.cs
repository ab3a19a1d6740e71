/*
 * Contract for a game state: reset, init, an update from input that returns a flag, draw, a
 * return-to-title check and a full restart.
 */
using com.welsavio.engine.util;

namespace com.welsavio.engine.game
{
    public interface CurrentState
    {
        void reset();

        void init();

        bool update(InputHelper inputHelper);

        void draw();

        bool shouldReturnToTitle();

        void restartAll();

    }
}
