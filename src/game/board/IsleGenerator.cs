/*
 * Paints random patches of tile types onto a caller-owned grid indexed board[x][y]. generate drops
 * 90 diamond-shaped patches at random centers, and later patches overwrite what earlier ones put
 * there. putTile discards any cell off the board, so patches near the edges are clipped. getType
 * reads the grid back and treats every outside cell as type 0.
 */
namespace com.welsavio.engine.game.board
{
    public class IsleGenerator
    {
        int boardWidth;
        int boardHeight;
        int[][] board;
        public IsleGenerator(int[][] board, int width, int height)
        {
            this.board = board;
            this.boardWidth = width;
            this.boardHeight = height;
        }

        public int getType(int x, int y)
        {
            if (x < 0 || x >= this.boardWidth)
            {
                return 0;
            }
            if (y < 0 || y >= this.boardHeight)
            {
                return 0;
            }
            return this.board[x][y];
        }

        public void generate(int numTileTypes)
        {
            for (int circles = 0; circles < 90; circles++)
            {
                double x = Main.math.random() * boardWidth;
                double y = Main.math.random() * boardHeight;
                // The type is a random fraction times numTileTypes, truncated by the int cast when
                // passed on.
                double type = Main.math.random() * numTileTypes;
                putCircle((int)x, (int)y, (int)type);
            }
        }

        /// <summary>
        /// Writes the 13 cells within Manhattan distance 2 of (x, y): the center, four at distance
        /// 1 and eight at distance 2.
        /// </summary>
        void putCircle(int x, int y, int type)
        {
            putTile(x, y, type);
            putTile(x + 1, y, type);
            putTile(x - 1, y, type);
            putTile(x + 2, y, type);
            putTile(x - 2, y, type);
            putTile(x + 1, y - 1, type);
            putTile(x - 0, y - 1, type);
            putTile(x - 1, y - 1, type);
            putTile(x + 1, y + 1, type);
            putTile(x - 0, y + 1, type);
            putTile(x - 1, y + 1, type);
            putTile(x - 0, y - 2, type);
            putTile(x - 0, y + 2, type);
        }
        void putTile(int x, int y, int type)
        {
            if (x < 0 || x >= boardWidth)
            {
                return;
            }
            if (y < 0 || y >= boardHeight)
            {
                return;
            }
            this.board[x][y] = type;
        }
    }
}
