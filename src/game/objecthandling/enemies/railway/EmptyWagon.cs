/*
 * Behaviour of a railway wagon drawn from a left piece, a body and a right piece, with two
 * spinning nav images under each side piece. hit always returns false, and init clears the button.
 * Each update sets okToAddnextEnemy while x is less than 1280 minus wagonWidth. init stores the
 * full width, wagonWidth plus the right image width, in the variables.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.railway {
	using com.welsavio.engine.adapters;

	public class EmptyWagon : GameObject
	{
		private ImageAdapter image;
		private ImageAdapter left;
		private ImageAdapter right;
		private ImageAdapter nav;
		private int navRot;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private GameObjectVariables mainPlayerVariables;

		private int wagonWidth;
		
		public EmptyWagon(ImageAdapter nav, ImageAdapter left, ImageAdapter right, ImageAdapter image, GameObjectCollection gameObjectCollection)
		{
			this.nav = nav;
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.left = left;
			this.right = right;
			bulletVariables = new GameObjectVariables();		
			
			// The left width is counted twice, the body width is added and the fixed 144 and 40
			// are subtracted. For example, left 200 and body 500 give 400 + 500 - 184 = 716, so
			// okToAddnextEnemy turns true once x is below 564.
			wagonWidth = left.getWidth() * 2 + image.getWidth() - 144 - 40;
		}
		
        public void draw(GameObjectVariables gameObjectVariables)
        {
            // Both side pieces are anchored at their bottom-left, so y is their bottom edge. The
            // body is drawn from its top-left, 122 above y, overlapping the left piece by 16.
            left.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y,
                      gameObjectVariables.facing, 255, 0, left.getHeight());

			right.draw((int) gameObjectVariables.x + image.getWidth() + left.getWidth() - 32, (int) gameObjectVariables.y,
                       gameObjectVariables.facing, 255, 0, right.getHeight());
			
			image.draw((int) gameObjectVariables.x + left.getWidth() - 16, (int) gameObjectVariables.y - 122,
                       gameObjectVariables.facing, 255, 0, 0);
			
			drawleftNavs((int) gameObjectVariables.x, (int) gameObjectVariables.y);
			drawRightNavs((int) gameObjectVariables.x + image.getWidth() + left.getWidth() - 32, (int) gameObjectVariables.y);
		}
		
		public void drawleftNavs(int x, int y) {
			// navRot lives on this behaviour object, not on gameObjectVariables. It advances 16
			// per draw call, so every wagon drawn through this object moves the same angle.
			// drawRightNavs only reads it, so it uses the value already advanced here.
			navRot += 16;
			nav.draw(x + 65, y - 44, navRot, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
			nav.draw(x + 169, y - 44, navRot - 30, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
		}
		
		public void drawRightNavs(int x, int y) {
			nav.draw(x + 70, y - 44, navRot - 30, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
			nav.draw(x + 173, y - 44, navRot, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
		}

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}
		
        public void update(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables)
		{	

			if (gameObjectVariables.x < 1280 - wagonWidth)
			{
				gameObjectVariables.okToAddnextEnemy = true;
			}
			else 
			{
				gameObjectVariables.okToAddnextEnemy = false;
			}
			
		}

        public float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.x;
		}
		
        public float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.y;
		}
		
        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			return false;
    	}
		
        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.hitsLeft = 150;
            gameObjectVariables.button = null;
            gameObjectVariables.width = wagonWidth + right.getWidth();
        }

        public void childUpdate(GameObjectCreator gameObjectCreator,
				GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
