/*
 * Ball is a lake enemy: a ball with eight pins set 45 degrees apart. It turns by one unit of
 * facing every update. From tmp1 = 30 to tmp1 = 130 it fires one bullet from each pin tip on every
 * 5th update, all heading in direction 180, with a sound at 30. When its hits run out it explodes
 * at each pin tip and plays one large explosion sound. init resets tmp1, so the firing window
 * counts from the moment the enemy is initialised.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.lake {
	
using com.welsavio.engine.adapters;

public class Ball : GameObject {
	
	private ImageAdapter ball;
	private ImageAdapter pin;
	private GameObjectCollection gameObjectCollection;
	private GameObjectVariables bulletVariables;
	
	
	private GameObjectVariables explosionInit = new GameObjectVariables();

	/// <summary>
	/// Scratch position for one volley. These fields are instance fields, so every enemy using this
	/// Ball shares them.
	/// </summary>
	private float xx;
	private float yy;
	
	public Ball(ImageAdapter ball, ImageAdapter pin, GameObjectCollection gameObjectCollection) {
		this.gameObjectCollection = gameObjectCollection;
		this.ball = ball;
		this.pin = pin;
		
		bulletVariables = new GameObjectVariables();
	}


	public void draw(GameObjectVariables gameObjectVariables) {
		for(int  i=0; i<8; i++) {
			// The pin's origin sits below the pin by half the ball's height, so each pin sticks
			// out from the ball's centre.
			pin.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing+i*45, 255, pin.getWidth()>>1, pin.getHeight()+(ball.getHeight()>>1));
		}
		ball.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0.0f, 255, ball.getWidth()>>1, ball.getHeight()>>1);
	}
	
	public void drawButton(GameObjectVariables gameObjectVariables) {
		gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
	}

	public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		gameObjectVariables.facing--;

		gameObjectVariables.tmp1++;
		// Fires only inside 30..130 inclusive. Multiples of 5 from 30 to 130 give 21 volleys of 8,
		// for 168 bullets.
		if(gameObjectVariables.tmp1<30 || gameObjectVariables.tmp1>130)return;
		if(gameObjectVariables.tmp1==30)gameObjectCreator.getSounds().enemyFire3.play(0, 0, 50);
		if(gameObjectVariables.tmp1%5!=0)return;

		xx = gameObjectVariables.x;
		yy = gameObjectVariables.y;
		for(int  i=0; i<8; i++) {
			// Rotating the pin length plus half the ball's height by the pin angle gives that
			// pin's tip.
			gameObjectVariables.vectorUtil.rotate(0f, pin.getHeight()+(ball.getHeight()>>1), gameObjectVariables.facing+i*45);
			bulletVariables.x = xx+gameObjectVariables.vectorUtil.tmpVectorX;
			bulletVariables.y = yy+gameObjectVariables.vectorUtil.tmpVectorY;
			bulletVariables.speed = 8f;
			// Every bullet heads in direction 180. Only the spawn point follows the spin.
			bulletVariables.direction = 180.0f;
			bulletVariables.tmp2 = 5f;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
		}
	}

	/// <summary>
	/// The button is nudged 1 left and 3 up from the centre.
	/// </summary>
	public float getButtonX(GameObjectVariables gameObjectVariables) {return gameObjectVariables.x-1;}
	public float getButtonY(GameObjectVariables gameObjectVariables) {return gameObjectVariables.y-3;}
	
	public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		if(gameObjectVariables.hitsLeft<=0.0f) {
			// One silent explosion per pin tip, then a single large sound, so eight sounds are not
			// stacked.
			for(int  i=0; i<8; i++) {
				gameObjectVariables.vectorUtil.rotate(0f, pin.getHeight()+(ball.getHeight()>>1), gameObjectVariables.facing+i*45);
				explosionInit.x = gameObjectVariables.x+gameObjectVariables.vectorUtil.tmpVectorX;
				explosionInit.y = gameObjectVariables.y+gameObjectVariables.vectorUtil.tmpVectorY;
				gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
			}
			gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);
			return true;
		}
		return false;
	}

	public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
		// Restarts the firing window whenever the enemy is initialised.
		gameObjectVariables.tmp1 = 0.0f;
		gameObjectVariables.hitsLeft = 80;
	}

	public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
	}
}
}
