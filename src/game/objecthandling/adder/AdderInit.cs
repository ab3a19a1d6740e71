namespace com.welsavio.engine.game.objecthandling.adder {

	/// <summary>
	/// This class only knows how to initialize him self (using itself). </summary>
	public class AdderInit {
		public GameObjectVariables variables = new GameObjectVariables();
		
		public AdderInit() {
		}
		
		/// <summary>
		/// This constructor copies only the same eight fields as copy(). Any other field on
		/// variables keeps its default value.
		/// </summary>
		public AdderInit(AdderInit init) {
			variables.x = init.variables.x;
			variables.y = init.variables.y;
			variables.direction = init.variables.direction;
			variables.facing = init.variables.facing;
			variables.speed = init.variables.speed;
			variables.gameObject = init.variables.gameObject;
			variables.script = init.variables.script;
			variables.button = init.variables.button;
		}
		
		/// <summary>
		/// Create, if possible, the enemy defined by this object. </summary>
		/// <returns> the result of adding the enemy </returns>
		public virtual int create(GameObjectManager gameObjectManager) {
			return gameObjectManager.addEnemy(variables.gameObject, variables);
		}
		
		/// <summary>
		/// Copy a given init into this </summary>
		/// <param name="init">  the init to copy into this instance </param>
		public virtual void copy(AdderInit init) {
			variables.x = init.variables.x;
			variables.y = init.variables.y;
			variables.direction = init.variables.direction;
			variables.facing = init.variables.facing;
			variables.speed = init.variables.speed;
			variables.gameObject = init.variables.gameObject;
			variables.script = init.variables.script;
			variables.button = init.variables.button;
		}
		
		/// <summary>
		/// Clear the AdderInit. </summary>
		public virtual void clear() {
			// Only gameObject is cleared. Every other field keeps its stale value until the next
			// copy().
			variables.gameObject = null;
		}
	}
}
