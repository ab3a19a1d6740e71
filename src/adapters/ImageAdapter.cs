/*
 * Contract for a drawable image. Each draw overload extends the one before it, adding in turn a
 * rotation angle, alpha, an origin offset, an RGB tint and a scale, with the scale given as one
 * value or as separate x and y values. Images can also be cut into tiles or rows, report their
 * size and switch additive blending on or off.
 */
namespace com.welsavio.engine.adapters
{
	public interface ImageAdapter
	{
		void draw(int x, int y);
		void draw(int x, int y, float angle);
		void draw(int x, int y, float angle, int alpha);
		void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY);
		void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b);
		void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b, float scale);
        void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b, float scaleX, float scaleY);
		ImageAdapter[] split(int width, int height, bool deleteOriginal);
		ImageAdapter[] rowSplit(int height, bool deleteOriginal);
		int getHeight();
		int getWidth();
        void setAdditativeBlend(bool on);
    }
}
