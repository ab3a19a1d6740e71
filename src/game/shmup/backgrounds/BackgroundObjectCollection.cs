namespace com.welsavio.engine.game.shmup.backgrounds {
	
	using ResourceAdapter = com.welsavio.engine.adapters.ResourceAdapter;
	using ParserAdapter = com.welsavio.engine.adapters.ParserAdapter;

	/// <summary>
	/// Scenery loaded from a text file with one object a line. Column 0 holds image names and
	/// columns 1 to 8 hold x, y, z, scale, speed, r, g and b.
	/// </summary>
	public class BackgroundObjectCollection {
		private BackgroundImageCollection imageCollection;
		private BackgroundObject[] objects;
		private bool newObjects;
		
		public BackgroundObjectCollection(string filename,
										  BackgroundImageCollection imageCollection,
										  ResourceAdapter resourceAdapter,
										  ParserAdapter parserAdapter) {
			this.imageCollection = imageCollection;
			string[][] tmpObjectPatternData = resourceAdapter.loadTextDataFileAsString(Main.resdir + "/backgrounds/" + filename);
            
			// The object count comes from the length of column 0, one object a line. Every line
			// must have all nine columns, or indexing throws.
			objects = new BackgroundObject[tmpObjectPatternData[0].Length];
			for (int i = 0; i < objects.Length; i++) {
				objects[i] = new BackgroundObject();
				objects[i].image = imageCollection.getImageByName(tmpObjectPatternData[0][i]);
				objects[i].x = parserAdapter.toFloat(tmpObjectPatternData[1][i]);
				objects[i].y = parserAdapter.toFloat(tmpObjectPatternData[2][i]);
				objects[i].z = parserAdapter.toInteger(tmpObjectPatternData[3][i], 10);
				objects[i].scale = parserAdapter.toFloat(tmpObjectPatternData[4][i]);
				objects[i].speed = parserAdapter.toFloat(tmpObjectPatternData[5][i]);
				
				objects[i].r = parserAdapter.toInteger(tmpObjectPatternData[6][i], 10);
				objects[i].g = parserAdapter.toInteger(tmpObjectPatternData[7][i], 10);
				objects[i].b = parserAdapter.toInteger(tmpObjectPatternData[8][i], 10);
			}
		}
		
		public virtual void draw(TimeOfDay currentTimeOfDay, float brightness) {
			currentTimeOfDay.draw(brightness);
			// Layers 0 to 5 are drawn back to front. An object whose z is outside 0 to 5 is never
			// drawn.
			for (int i = 0; i <= 5; i++) {
				newObjects = false;
				for (int j = 0; j < objects.Length; j++) {
			    	if (objects[j].z == i) {
			    		objects[j].draw(brightness);
			    		newObjects = true;
			    	}
			    }
				// After each non-empty layer below 5, an overlay is drawn over it. Deeper layers
				// therefore get tinted several times, and the front layer never does.
				if (i < 5 && newObjects) {
			    	currentTimeOfDay.drawOverlay(brightness);	
				}
		    }
		}
        
		public virtual void update(float multiplier) {
		    for (int i = 0; i < objects.Length; i++) {
		    	objects[i].update(multiplier);
		    }
		}
	}
}
