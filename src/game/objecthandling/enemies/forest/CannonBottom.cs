/*
 * CannonBottom is a ground cannon whose pipe turns to face the main player and fires along it.
 * Each update finds the pipe's pivot 8 pixels into the top of the base, turns the pipe toward the
 * player with atan2, and rotates the pipe length to find the muzzle. Every 10th update it fires an
 * arrow bullet along the pipe. Every 20th update, if Popcorn.popcornShouldFire is set, it also
 * plays a sound and fires two slower bullets 5 degrees to either side. One scratch bulletVariables
 * object is refilled for each bullet.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.forest {
	
using com.welsavio.engine.adapters;
using com.welsavio.engine.game;

public class CannonBottom : GameObject {
	
	private GameObjectVariables mainPlayerVariables;
	
	private ImageAdapter cbase;
	private ImageAdapter pipe;
	private GameObjectCollection gameObjectCollection;
	/// <summary>
	/// Scratch bullet settings, overwritten before each addEnemyBullet call.
	/// </summary>
	private GameObjectVariables bulletVariables;
	
	private int buttonYOffset;
	
	private GameObjectVariables explosionInit = new GameObjectVariables();
	
	public CannonBottom(int buttonYOffset, ImageAdapter cbase, ImageAdapter pipe, GameObjectCollection gameObjectCollection) {
		this.gameObjectCollection = gameObjectCollection;
		this.cbase = cbase;
		this.pipe = pipe;
		this.buttonYOffset = buttonYOffset;
		this.bulletVariables = new GameObjectVariables();
	}


	public void draw(GameObjectVariables gameObjectVariables) {
		// The pipe is drawn first, pivoting at its bottom centre on top of the base, so the base
		// covers its foot.
		pipe.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y-cbase.getHeight()+8, gameObjectVariables.facing, 255, pipe.getWidth()/2, pipe.getHeight());
		cbase.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0f, 255, cbase.getWidth()/2, cbase.getHeight());
	}
	
	public void drawButton(GameObjectVariables gameObjectVariables) {
		gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
	}

	public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		float xx = gameObjectVariables.x;
		float yy = gameObjectVariables.y-cbase.getHeight()+8f;

		mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
		
		// Facing comes from the offset between the pivot and the player, with atan2 given the x
		// difference first. The result is negated and truncated to an int.
		gameObjectVariables.facing = (int)-Main.math.atan2(xx-mainPlayerVariables.x, yy-mainPlayerVariables.y);
		
		// Rotating the vector (0, 8 - pipe height) by facing gives the muzzle offset from the
		// pivot.
		gameObjectVariables.vectorUtil.rotate(0f, -pipe.getHeight()+8, gameObjectVariables.facing);
		xx = gameObjectVariables.vectorUtil.tmpVectorX+xx;
		yy = gameObjectVariables.vectorUtil.tmpVectorY+yy;
		
		
		
		gameObjectVariables.tmp1++;
		// tmp1 sets the fire rate. Example: at tmp1 = 10, only the arrow fires. At tmp1 = 20, the
		// arrow and the side pair both fire.
		if(gameObjectVariables.tmp1%10!=0)return;
		
		bulletVariables.x = xx;
		bulletVariables.y = yy;
		bulletVariables.speed = 9f;
		// The bullet direction is facing minus 90, and the arrow sprite is turned to match.
		bulletVariables.direction = gameObjectVariables.facing-90f;
		bulletVariables.facing = (int)bulletVariables.direction;
		bulletVariables.tmp2 = 0f;
		
		gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletArrow, bulletVariables);

		if(gameObjectVariables.tmp1%20!=0)return;
		if(!Popcorn.popcornShouldFire)return;
		
		gameObjectCreator.getSounds().enemyFire2.play(0, 0, 50);
		
		// tmp2 is set to 5 for the side pair. The arrow shot above had it reset to 0.
		bulletVariables.tmp2 = 5f;
		bulletVariables.speed = 6f;
		
		bulletVariables.direction = gameObjectVariables.facing-90f-5;
		gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);		
		bulletVariables.direction = gameObjectVariables.facing-90f+5;
		gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);		
	
	}

	public float getButtonX(GameObjectVariables gameObjectVariables) {return gameObjectVariables.x;}
	public float getButtonY(GameObjectVariables gameObjectVariables) {
		// The button sits buttonYOffset pixels above the base position.
		return gameObjectVariables.y-buttonYOffset;
	}
	
	public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		if(gameObjectVariables.hitsLeft<=0.0f) {
			explosionInit.x = gameObjectVariables.x;
			explosionInit.y = gameObjectVariables.y;
			gameObjectCreator.createStandardExplosion(explosionInit);
			return true;
		}
		return false;
	}

	public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
		// 80 hits, against the bird's 10.
		gameObjectVariables.hitsLeft = 80;
	}

	public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
	}
	
}
}
