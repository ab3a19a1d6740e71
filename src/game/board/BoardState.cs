/*
 * Contract for a board view that updates from input and draws.
 */
using com.welsavio.engine.util;

namespace com.welsavio.engine.game.board
{
    public interface BoardState
    {
        void draw();
        void update(InputHelper inputHelper);
    }
}
