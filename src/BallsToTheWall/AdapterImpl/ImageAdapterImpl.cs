/*
 * Wraps an XNA texture so the engine can draw it through one shared SpriteBatch and cut it into
 * tile textures. Every draw overload passes its defaults down to the eleven-argument form, which
 * fills this instance's reusable rectangle, color and origin and issues one SpriteBatch.Draw. The
 * static SpriteBatch and gd must be assigned before any draw or split, and draws must happen
 * between the batch's Begin and End. split and rowSplit copy pixels out of the texture on the CPU
 * and wrap each piece in a new adapter.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BallsToTheWall.AdapterImpl
{
    class ImageAdapterImpl : com.welsavio.engine.adapters.ImageAdapter
    {
        /// <summary>
        /// Shared by every instance; draw, setAdditativeBlend and split use these statics rather
        /// than per-image state.
        /// </summary>
        public static SpriteBatch SpriteBatch;
        public static GraphicsDevice gd;
        Texture2D image;
        /// <summary>
        /// Scratch values rewritten on every draw call, so an instance carries nothing from one
        /// draw to the next.
        /// </summary>
        Rectangle rect;
        Color color = Color.White;
        Vector2 origin;
        float rotation;
        /// <summary>
        /// Unscaled texture size, captured once so scaled draws can multiply it.
        /// </summary>
        float width;
        float height;
        public ImageAdapterImpl(Texture2D image)
        {
            this.image = image;
            this.width = image.Width;
            this.height = image.Height;
            this.rect = new Rectangle(0, 0, image.Width, image.Height);
            this.origin = new Vector2(0, 0);
        }
        /// <summary>
        /// Leaves image unset; only the texture constructor fills the fields that draw, split and
        /// the size getters read.
        /// </summary>
        public ImageAdapterImpl()
        {

        }
        /// <summary>
        /// Ends the current batch and starts a new one, so the batch must already be begun, and
        /// anything queued before the switch is flushed with the old blend state. Immediate mode
        /// keeps later draws in call order.
        /// </summary>
        public void setAdditativeBlend(bool on)
        {
            SpriteBatch.End();
            if (on)
            {
                SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, SamplerState.AnisotropicClamp, DepthStencilState.None, RasterizerState.CullNone);
            }
            else
            {
                SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.AnisotropicClamp, DepthStencilState.None, RasterizerState.CullNone);
            }
        }
        /// <summary>
        /// Defaults used along the chain: full alpha, origin at the top-left, white tint that
        /// leaves colors unchanged, scale 1.
        /// </summary>
        public void draw(int x, int y)
        {
            this.draw(x, y, 0.0f, 255, 0, 0);
        }

        public void draw(int x, int y, float angle)
        {
            this.draw(x, y, angle, 255, 0, 0);
        }

        public void draw(int x, int y, float angle, int alpha)
        {
            this.draw(x, y, angle, alpha, 0, 0);
        }
        public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY)
        {
            this.draw(x, y, angle, alpha, offsetX, offsetY, 255, 255, 255);
        }
        public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b)
        {
            this.draw(x, y, angle, alpha, offsetX, offsetY, r, g, b, 1.0f);
        }
        public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b, float scale)
        {
            draw(x, y, angle, alpha, offsetX, offsetY, r, g, b, scale, scale);
        }
        public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b, float scaleX, float scaleY)
        {
            // The tint is multiplied by alpha/255 on all four channels, so alpha 128 gives an
            // opacity of about 0.5, halving R, G and B and turning the A of 128 into about 64. The
            // byte casts keep only the low eight bits, so 300 becomes 44.
            float opacity = alpha / 255.0f;
            color.A = (byte)alpha;
            color.R = (byte)r;
            color.G = (byte)g;
            color.B = (byte)b;
            // The destination rectangle both positions and scales: a 64x32 texture drawn with
            // scaleX 1.5 and scaleY 0.5 covers 96x16, with any fraction truncated.
            rect.X = x;
            rect.Y = y;
            rect.Width = (int)(width * scaleX);
            rect.Height = (int)(height * scaleY);
            // The origin is in texture pixels; it is the point placed at (x, y) and the point
            // rotation turns about.
            origin.X = offsetX;
            origin.Y = offsetY;
            // Angles arrive in degrees; 90 becomes about 1.5708 radians.
            rotation = ((float)angle / 180.0f) * (float)Math.PI;
            SpriteBatch.Draw(image, rect, null, color * opacity, rotation, origin, SpriteEffects.None, 0f);
        }
        public com.welsavio.engine.adapters.ImageAdapter[] split(int width, int height, bool delete)
        {
            // The array is sized with integer division, and the loops stop before any partial
            // tile at the edge, so a sheet's leftover pixels are not split off.
            com.welsavio.engine.adapters.ImageAdapter[] imageAdapters = new com.welsavio.engine.adapters.ImageAdapter[(image.Width / width) * (image.Height / height)];
            // Tiles are stored row by row: a 256x128 sheet cut into 64x64 gives 8 tiles, with
            // index 4 the first tile of the second row.
            int counter = 0;
            for (int y = 0; y + height <= image.Height; y += height)
            {
                for (int x = 0; x + width <= image.Width; x += width)
                {
                    Rectangle rect = new Rectangle(x, y, width, height);
                    Color[] pixels = new Color[rect.Width * rect.Height];
                    // Reads the tile's sub-rectangle from mip level 0 into a buffer sized for
                    // exactly one tile.
                    image.GetData<Color>(
                        0,
                        rect,
                        pixels,
                        0,
                        pixels.Length);
                    // Each tile gets its own texture on the shared device, so the pieces are
                    // separate textures from the sheet.
                    Texture2D newImage = new Texture2D(gd, rect.Width, rect.Height);
                    newImage.SetData<Color>(
                        pixels);

                    imageAdapters[counter] = new ImageAdapterImpl(newImage);
                    counter++;
                }
            }
            return imageAdapters;
        }

        /// <summary>
        /// Same copy as split but with square tiles stored column by column: a 128x64 sheet with
        /// size 32 yields (0,0), (0,32), (32,0) and so on, 8 tiles in all.
        /// </summary>
        public com.welsavio.engine.adapters.ImageAdapter[] rowSplit(int size, bool delete)
        {
            com.welsavio.engine.adapters.ImageAdapter[] imageAdapters = new com.welsavio.engine.adapters.ImageAdapter[(image.Width / size) * (image.Height / size)];
            int counter = 0;
            for (int x = 0; x + size <= image.Width; x += size)
            {

                for (int y = 0; y + size <= image.Height; y += size)
                {
                    Rectangle rect = new Rectangle(x, y, size, size);
                    Color[] pixels = new Color[rect.Width * rect.Height];
                    image.GetData<Color>(
                        0,
                        rect,
                        pixels,
                        0,
                        pixels.Length);
                    Texture2D newImage = new Texture2D(gd, rect.Width, rect.Height);
                    newImage.SetData<Color>(
                        pixels);

                    imageAdapters[counter] = new ImageAdapterImpl(newImage);
                    counter++;
                }
            }
            return imageAdapters;
        }

        /// <summary>
        /// Reports the texture's own size, unaffected by any scale passed to draw.
        /// </summary>
        public int getHeight()
        {
            return image.Height;
        }
        public int getWidth()
        {
            return image.Width;
        }
    }
}
