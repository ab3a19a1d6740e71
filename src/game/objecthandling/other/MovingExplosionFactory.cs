/*
 * MovingExplosionFactory is an invisible object that leaves a trail of explosions as it moves.
 * init zeroes tmp1 and tmp3 and plays the mega boss explosion sound. Each update counts tmp1 up to
 * tmp2. When it gets there, it spawns one silent explosion scattered around its position and takes
 * one move step. tmp2 and tmp4 are not set in this class and must be filled in by whoever creates
 * it. The object ends itself by clearing gameObject once it leaves the screen by more than 32 or
 * once tmp3 equals tmp4.
 */
namespace com.welsavio.engine.game.objecthandling.other {
	
using com.welsavio.engine.game;


public class MovingExplosionFactory: GameObject {

	private GameObjectCollection gameObjectCollection;
	private GameObjectVariables explosionInit = new GameObjectVariables();
	
	public MovingExplosionFactory(GameObjectCollection gameObjectCollection) {
		
		this.gameObjectCollection = gameObjectCollection;
	}


	public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
	}

	public void draw(GameObjectVariables gameObjectVariables) {
	}

	public void drawButton(GameObjectVariables gameObjectVariables) {
	}

	public float getButtonX(GameObjectVariables gameObjectVariables) {
		return 0.0f;
	}

	public float getButtonY(GameObjectVariables gameObjectVariables) {
		return 0.0f;
	}

	public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		return false;
	}

	public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
		gameObjectVariables.tmp1 = 0.0f;
		gameObjectVariables.tmp3 = 0.0f;
		gameObjectCreator.getSounds().megaBossExplosion.play(0, 0, 50);
	}

	public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		// The count check is an exact equality: tmp3 must step onto tmp4.
		if(gameObjectVariables.outSideScreen(32) || gameObjectVariables.tmp3==gameObjectVariables.tmp4) {
			gameObjectVariables.gameObject = null;
			return;
		}
		gameObjectVariables.tmp1++;
		// Example: with tmp2 = 3, explosions fire on updates 3, 6 and 9 after init.
		if(gameObjectVariables.tmp1>=gameObjectVariables.tmp2) {
			gameObjectVariables.tmp1 = 0.0f;
			gameObjectVariables.tmp3++;
			// Each axis is offset by random()*32-16 around the current position.
			explosionInit.x = gameObjectVariables.x+(float)Main.math.random()*32-16.0f;
			explosionInit.y = gameObjectVariables.y+(float)Main.math.random()*32-16.0f;
			gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
			// The object moves only on spawn updates, so the number of steps equals the number of
			// explosions.
			gameObjectVariables.moveWithSpeedAndDirection();
		}
	}

}
}
