/*
 * Holds the screen size and works out tile size, minimal scroll step and player height from it,
 * all in integer pixels; the getters only return cached values. Until setScreenSize runs, the
 * screen size is 320 by 240 and every derived field is 0. setScreenSize must therefore be called
 * before the tile-count getters, because they divide by the tile sizes.
 */
using com.welsavio.engine.adapters;

namespace BallsToTheWall.AdapterImpl
{
    class ConfigurationAdapterImpl : ConfigurationAdapter
    {
        private int screenWidth = 320;
        private int screenHeight = 240;
        private int tileHeight;
        private int tileWidth;
        private int minimalScrollMovement;
        private int playerHeight;

        public void setScreenSize(int screenWidth, int screenHeight)
        {
            this.screenWidth = screenWidth;
            this.screenHeight = screenHeight;
            // At 320x240 this gives tileWidth 32, tileHeight 16, minimalScrollMovement 1 and
            // playerHeight 32; at 640x480 each of these doubles. With integer division, any width
            // under 320 gives a scroll step of 0 and a player height of 0.
            tileWidth = screenWidth / 10;
            tileHeight = screenHeight / 15;
            minimalScrollMovement = screenWidth / 320;
            playerHeight = 32 * minimalScrollMovement;
        }

        public int getTileHeight()
        {
            return tileHeight;
        }

        public int getTileWidth()
        {
            return tileWidth;
        }

        public int getMinimalScrollMovement()
        {
            return minimalScrollMovement;
        }

        public int getPlayerHeight()
        {
            return playerHeight;
        }

        public int getTilesPerScreenWidth()

        {
            // Integer division, so this is 10 when the width is a multiple of 10 (320 / 32); the
            // height getter gives 15 in the same way (240 / 16).
            return screenWidth / tileWidth;
        }

        public int getTilesPerScreenHeight()
        {
            return screenHeight / tileHeight;
        }

        public int getScreenHeight()
        {
            return screenHeight;
        }

        public int getScreenWidth()
        {
            return screenWidth;
        }
    }
}
