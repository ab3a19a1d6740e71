/*
 * Scrolling background of rails in three layers above and below the play area, drawn over a
 * BackgroundObjectCollection. update moves two scroll offsets at speeds tied to acceleration,
 * which starts at 80 and drops by 1 per update down to 1, so scrolling starts fast and then
 * settles. The same acceleration value is passed to the object collection. reset restores the fast
 * start but leaves the scroll offsets as they are.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.shmup.backgrounds
{
    public class Construct : Background
    {
        private BackgroundObjectCollection objectCollection;

        private int scrollX;
        private int scrollXc;
        private ImageAdapter railTop;
        private ImageAdapter railBottom;
        private int acceleration = 80;

        public Construct(ImageAdapter railTop, ImageAdapter railBottom, BackgroundObjectCollection objectCollection)
        {
            this.objectCollection = objectCollection;
            this.railTop = railTop;
            this.railBottom = railBottom;
        }

        public void draw(TimeOfDay currentTimeOfDay, float brightness)
        {
            objectCollection.draw(currentTimeOfDay, brightness);
            int i;
            for (i = 0; i < 9; ++i)
            {
                // Far layer: half-scale, red-tinted rails moving at half the front scroll, spaced
                // 160 apart to match half the 320 wrap of scrollX.
                railTop.draw(scrollX / 2 + i * 160, 38, 0, 0xff, 0, 0, 0xff, 0xc0, 0xc0, 0.5f);
                railBottom.draw(scrollX / 2 + i * 160, 682, 0, 0xff, 0, railTop.getHeight(), 0xff, 0xc0, 0xc0, 0.5f);
            }
            for (i = 0; i < 5; ++i)
            {
                // Middle layer on the screen edges, using the slower scrollXc. Bottom rails pivot
                // at railTop's height, which puts their lower edge at y when both rail images are
                // the same height.
                railTop.draw(scrollXc + i * 320, 0, 0, 0xff, 0, 0);
                railBottom.draw(scrollXc + i * 320, 720, 0, 0xff, 0, railTop.getHeight());
            }
            for (i = 0; i < 5; ++i)
            {
                railTop.draw(scrollX + i * 320, 20, 0, 0xff, 0, 0);
                railBottom.draw(scrollX + i * 320, 700, 0, 0xff, 0, railTop.getHeight());
            }
        }

        public void update()
        {
            objectCollection.update(acceleration);
            if (acceleration > 1)
            {
                acceleration -= 1;
            }
            // The front layer moves 4 units per acceleration step and the middle layer 3. Each
            // wrap adds one 320-unit tile width per update, matching the 320 spacing of the drawn
            // rails.
            scrollX -= 4 * acceleration;
            if (scrollX < -320)
            {
                scrollX += 320;
            }

            scrollXc -= 3 * acceleration;
            if (scrollXc < -320)
            {
                scrollXc += 320;
            }
        }

        public void reset()
        {
            acceleration = 80;
        }
    }
}
