/*
 * Contract that takes the screen size and reports screen, tile, player and scroll dimensions as
 * integers.
 */
namespace com.welsavio.engine.adapters
{
	public interface ConfigurationAdapter
	{
		void setScreenSize(int screenWidth, int screenHeight);
		int getTileHeight();
		int getTileWidth();
		int getMinimalScrollMovement();
		int getPlayerHeight();
		int getTilesPerScreenWidth();
		int getTilesPerScreenHeight();
		int getScreenWidth();
		int getScreenHeight();
	}
}
