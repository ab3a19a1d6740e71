/*
 * Bird is an enemy that fires an aimed ring of bullets through the shared bulletPatternRingAim.
 * init sets up the pattern in the object's bulletPatternVariables and gives it 10 hits. Each
 * update copies the current position into the pattern so it follows the bird, then advances the
 * pattern. Per-enemy state lives in GameObjectVariables, so one Bird instance can serve many
 * enemies.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.forest {
	
using com.welsavio.engine.adapters;

public class Bird : GameObject {
	
	private ImageAdapter bird;
	private GameObjectCollection gameObjectCollection;
	
	/// <summary>
	/// Scratch values for the explosion, reused on every call instead of allocated per death.
	/// </summary>
	private GameObjectVariables explosionInit = new GameObjectVariables();
	
	public Bird(ImageAdapter bird, GameObjectCollection gameObjectCollection) {
		this.gameObjectCollection = gameObjectCollection;
		this.bird = bird;
	}


	public void draw(GameObjectVariables gameObjectVariables) {
		// The sprite is drawn at the bird's position with origin 16,63 and rotated by its facing.
		bird.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 16, 63);
	}
	
	public void drawButton(GameObjectVariables gameObjectVariables) {
		gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
	}

	public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		// tmp1 is counted up here but not read in this class.
		gameObjectVariables.tmp1++;
		
		// Keeps the pattern's origin on the bird as it moves.
		gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
		gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
		
		gameObjectCollection.bulletPatternRingAim.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);

		
	}

	public float getButtonX(GameObjectVariables gameObjectVariables) {return gameObjectVariables.x;}
	public float getButtonY(GameObjectVariables gameObjectVariables) {return gameObjectVariables.y;}
	
	public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		// Returns true only once hitsLeft is at or below zero, after spawning an explosion at the
		// bird's position. Otherwise it returns false.
		if(gameObjectVariables.hitsLeft<=0.0f) {
			explosionInit.x = gameObjectVariables.x;
			explosionInit.y = gameObjectVariables.y;
			gameObjectCreator.createStandardExplosion(explosionInit);
			return true;
		}
		return false;
	}

	public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
		gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
		gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
		// Pattern settings: 12 bullets, ring size 40, active from time 10 to 150 of the pattern.
		gameObjectVariables.bulletPatternVariables.numBullets = 12;
		gameObjectVariables.bulletPatternVariables.ringSize = 40;
		gameObjectVariables.bulletPatternVariables.startTime = 10;
		gameObjectVariables.bulletPatternVariables.endTime = 150;
		gameObjectCollection.bulletPatternRingAim.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
		
		gameObjectVariables.hitsLeft = 10;
	}

	public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
	}
	
}
}
