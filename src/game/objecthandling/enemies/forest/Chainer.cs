/*
 * Drives an enemy made of a centre piece with two chained arms, one reaching up and one down,
 * whose ends sway sideways. Its state lives in the shared variables: tmp1 is the arm length, tmp2
 * the sideways offset of both ends, tmp3 the sway step and tmp4 a frame counter. update stretches
 * and sways the arms and fires from both ends every 20 frames. draw and hit read the same offsets,
 * so the drawn ends, the bullet origins and the death explosions line up.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.forest {

	public class Chainer : GameObject {

		private com.welsavio.engine.adapters.ImageAdapter center;
		private com.welsavio.engine.adapters.ImageAdapter chain;
		private com.welsavio.engine.adapters.ImageAdapter top;
		private com.welsavio.engine.adapters.ImageAdapter bottom;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private GameObjectVariables explosionInit = new GameObjectVariables();

	    public Chainer(com.welsavio.engine.adapters.ImageAdapter center, com.welsavio.engine.adapters.ImageAdapter chain, com.welsavio.engine.adapters.ImageAdapter top, com.welsavio.engine.adapters.ImageAdapter bottom, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.center = center;
			this.chain = chain;
			this.top = top;
			this.bottom = bottom;
			bulletVariables = new GameObjectVariables();
		}

		public void draw(GameObjectVariables gameObjectVariables){
			// Each arm has twelve links placed at part/12 of the way, so the last link sits at
			// 11/12 and the end pieces drawn below cover the rest.
			int parts = 12;
			float x;
			float y;
			for(int part = 0; part < parts; part++) {
				x = gameObjectVariables.x + gameObjectVariables.tmp2 * part / parts;
				y = gameObjectVariables.y - gameObjectVariables.tmp1 * part / parts ;
				chain.draw((int) x, (int) y, 0, 255, 10, 10);
				y = gameObjectVariables.y + gameObjectVariables.tmp1 * part / parts;
				chain.draw((int) x, (int) y, 0, 255, 10, 10);
			}

			this.center.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, this.center.getWidth() / 2, this.center.getHeight() / 2);
			this.top.draw((int)gameObjectVariables.x + (int)gameObjectVariables.tmp2, (int)gameObjectVariables.y - (int)gameObjectVariables.tmp1, gameObjectVariables.facing, 255, this.top.getWidth() / 2, this.top.getHeight() / 2);
			this.bottom.draw((int)gameObjectVariables.x + (int)gameObjectVariables.tmp2, (int)gameObjectVariables.y + (int)gameObjectVariables.tmp1, gameObjectVariables.facing, 255, this.bottom.getWidth() / 2, this.bottom.getHeight() / 2);
		}

		public void drawButton(GameObjectVariables gameObjectVariables){
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables){
			// The arms grow by 0.8 every frame with no upper limit, so 100 frames after init they
			// are 40 + 80 = 120 long.
			gameObjectVariables.tmp1 += 0.8f;
			gameObjectVariables.tmp2 += gameObjectVariables.tmp3;
			// The sway reverses only after passing ±50, so it overshoots a little: with a step of
			// 1.5, the offset goes from 49.5 to 51 and the step then becomes -1.5.
			if(gameObjectVariables.tmp2 > 50 || gameObjectVariables.tmp2 < -50){
				gameObjectVariables.tmp3 *= -1;
			}

			gameObjectVariables.tmp4++;
			if(gameObjectVariables.tmp4 % 20 != 0){
				return;
			}

			// One reused variables object feeds all four bullets, so each field is set just before
			// the call that needs it.
			bulletVariables.speed = 9;

			// From the top end, one normal bullet fires at -135 and one undead bullet at 180; the
			// bottom end mirrors this with 135 and 180.
			bulletVariables.direction = -135;
			bulletVariables.x = gameObjectVariables.x + (int)gameObjectVariables.tmp2;
			bulletVariables.y = gameObjectVariables.y - (int)gameObjectVariables.tmp1;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBullet, bulletVariables);
			bulletVariables.direction = 180;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);

			bulletVariables.x = gameObjectVariables.x + (int)gameObjectVariables.tmp2;
			bulletVariables.y = gameObjectVariables.y + (int)gameObjectVariables.tmp1;
			bulletVariables.direction = 135;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBullet, bulletVariables);
			bulletVariables.direction = 180;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
		}

		public float getButtonX(GameObjectVariables gameObjectVariables){
			return gameObjectVariables.x;
		}
		public float getButtonY(GameObjectVariables gameObjectVariables){
			return gameObjectVariables.y;
		}

		/// <summary>
		/// When no hits are left, explodes at the centre, the top end and the bottom end and
		/// returns true; the bottom explosion keeps the x of the top one. Otherwise it returns
		/// false.
		/// </summary>
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables){
			if(gameObjectVariables.hitsLeft <= 0){

				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				explosionInit.x = gameObjectVariables.x + gameObjectVariables.tmp2;
				explosionInit.y = gameObjectVariables.y - gameObjectVariables.tmp1;
				gameObjectCreator.createStandardExplosion(explosionInit);
				explosionInit.y = gameObjectVariables.y + gameObjectVariables.tmp1;
				gameObjectCreator.createStandardExplosion(explosionInit);
			return true;

			}
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator){
			// The arms start 40 long, with a sway step of 1.5 and 100 hits to take.
			gameObjectVariables.tmp1 = 40;
			gameObjectVariables.tmp3 = 1.5f;
			gameObjectVariables.hitsLeft = 100;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables){
		}
	}
}
