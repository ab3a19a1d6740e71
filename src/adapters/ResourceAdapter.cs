/*
 * Contract for resource access. It loads and saves text data files as integer or string grids,
 * loads images with optional transparency and sounds flagged as music, creates empty images and
 * requests garbage collection.
 */
using System;

namespace com.welsavio.engine.adapters
{
	public interface ResourceAdapter
	{
		int[][] loadTextDataFileAsInt(String fileName);
		String[][] loadTextDataFileAsString(String fileName);
		
		void saveTextDataFile(String fileName, int[][] data);
	
		ImageAdapter loadImage(String fileName, bool makeTransparency);
	
		void saveTextDataFileAsString(String filename, String[][] saveData);
	
		AudioAdapter loadSound(String filename, bool isMusic);
		
		void garbageCollect();
		
		ImageAdapter createEmptyImage();
}
}
