/*
 * Implements the engine's resource adapter, using the game's content manager for textures and
 * music and plain files under "Content/" for text grids. Both loaders read every line, drop lines
 * that start with "#" and empty lines, and take the grid width from the first remaining line. They
 * return the grid transposed, indexed [column][row]. The two save methods write the same layout
 * back as one comma-separated line per row. Sound and image names have their last four characters
 * (the extension) removed before they are handed to the platform loaders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.welsavio.engine.adapters;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BallsToTheWall.AdapterImpl
{
	class ResourceAdapterImpl : ResourceAdapter
	{
		/// <summary>
		/// Kept only to reach game1.Content, which loadImage and loadSound use to load assets.
		/// </summary>
		private Game1 game1;
		public ResourceAdapterImpl(Game1 game1)
		{
			this.game1 = game1;
		}

		public com.welsavio.engine.adapters.ImageAdapter createEmptyImage()
		{
			return new ImageAdapterImpl();
		}

		public int[][] loadTextDataFileAsInt(string fileName)
		{
			List<string> allLines = new List<string>();
			int[][] result = null;
			StreamReader streamReader;
			try
			{
				// If the file cannot be opened, the constructor's exception is caught and the
				// method returns null instead of throwing.
				streamReader = new StreamReader("Content/" + fileName);
			}
			catch (Exception)
			{
				return null;
			}
			string line;
			while ((line = streamReader.ReadLine()) != null)
			{
				// Only exactly empty lines are skipped; a line of spaces is kept and would then
				// fail to parse.
				if (line.StartsWith("#") || line.Equals(""))
				{
					continue;
				}
				allLines.Add(line);
			}
			// The first kept line fixes the width: shorter later rows throw on data[xx], and extra
			// cells in longer rows are ignored; with no kept lines, allLines[0] throws.
			int width = parseData(allLines[0]).Length;
			int height = allLines.Count;
			// The grid is transposed; for example, lines "1,A" and "FF,0" give result[0] = {1,255}
			// and result[1] = {10,0}.
			result = new int[width][];
			for (int xx = 0; xx < width; xx++)
			{
				result[xx] = new int[height];
			}
			for (int yy = 0; yy < height; yy++)
			{
				int[] data = parseData(allLines[yy]);
				for (int xx = 0; xx < width; xx++)
				{
					result[xx][yy] = data[xx];
				}
			}
			streamReader.Close();

			return result;
		}
		public string[][] loadTextDataFileAsString(string fileName)
		{
			List<string> allLines = new List<string>();
			string[][] result = null;
			StreamReader streamReader;
			try
			{
				streamReader = new StreamReader("Content/" + fileName);
			}
			catch (Exception)
			{
				return null;
			}
			string line;
			while ((line = streamReader.ReadLine()) != null)
			{
				if (line.StartsWith("#") || line.Equals(""))
				{
					continue;
				}
				allLines.Add(line);
			}
			int width = getRowLength(allLines[0]);
			int height = allLines.Count;
			result = new string[width][];
			for (int xx = 0; xx < width; xx++)
			{
				result[xx] = new string[height];
			}
			for (int yy = 0; yy < height; yy++)
			{
				// Only the whole line is trimmed, so a space after a comma stays inside the string
				// cell.
				string[] data = (allLines[yy]).Trim().Split(',');
				for (int xx = 0; xx < width; xx++)
				{
					result[xx][yy] = data[xx];
				}
			}
			streamReader.Close();

			return result;
		}

		/// <summary>
		/// Writes data, indexed [column][row], as comma-separated hex lines that
		/// loadTextDataFileAsInt reads back.
		/// </summary>
		public void saveTextDataFile(string fileName, int[][] data)
		{
			string[][] cells = new string[data.Length][];
			for (int xx = 0; xx < data.Length; xx++)
			{
				// "X" writes uppercase hex, and a negative value such as -1 becomes "FFFFFFFF",
				// which the hex parse in parseData reads back as -1.
				cells[xx] = Array.ConvertAll(data[xx], value => value.ToString("X"));
			}
			saveTextDataFileAsString(fileName, cells);
		}

		/// <summary>
		/// Writes saveData, indexed [column][row], as comma-separated lines that
		/// loadTextDataFileAsString reads back.
		/// </summary>
		public void saveTextDataFileAsString(string fileName, string[][] saveData)
		{
			StreamWriter streamWriter = new StreamWriter("Content/" + fileName);
			// The row count comes from the first column, so every column must be at least that
			// long.
			for (int yy = 0; yy < saveData[0].Length; yy++)
			{
				string[] row = new string[saveData.Length];
				for (int xx = 0; xx < saveData.Length; xx++)
				{
					row[xx] = saveData[xx][yy];
				}
				streamWriter.WriteLine(string.Join(",", row));
			}
			streamWriter.Close();
		}

		private int getRowLength(string line)
		{
			string s = line.Trim();
			string[] split;
			split = s.Split(',');
			return split.Length;
		}

		private int[] parseData(string line)
		{
			string s = line.Trim();
			string[] split;
			int[] result;

			split = s.Split(',');
			result = new int[split.Length];
			for (int i = 0; i < split.Length; i++)
			{
				// Cells are hex, so "10" loads as 16; a cell that is not hex makes int.Parse throw
				// FormatException.
				result[i] = int.Parse(split[i].Trim(), System.Globalization.NumberStyles.HexNumber);
			}
			return result;
		}

		public ImageAdapter loadImage(String fileName, bool makeTransparency)
		{

			// Drops the last four characters, so "images/ship.png" becomes the asset name
			// "images/ship".
			string name = fileName.Substring(0, fileName.Length - 4);
			Texture2D loadedImage = game1.Content.Load<Texture2D>(name);
			return new ImageAdapterImpl(loadedImage);
		}

		public AudioAdapter loadSound(string filename, bool isMusic)
		{
			if (isMusic)
			{
				// Music keeps only the bare name, so the file's own folder is replaced by the
				// fixed music folder below.
				int pos = filename.LastIndexOf('/');
				// For "a/b/theme.ogg", pos is 3 and the length is 13, so Substring(4, 5) gives
				// "theme"; with no '/', pos is -1 and only the extension is removed.
				string name = filename.Substring(pos + 1, filename.Length - pos - 5);
				return new AudioAdapterSongImpl(game1.Content.Load<Microsoft.Xna.Framework.Media.Song>("resources/audio/music/new_songs/" + name));
			}
			else
			{
				int pos = filename.LastIndexOf('/');
				string name = filename.Substring(pos + 1, filename.Length - pos - 5);
				// Sound effects get only the bare name, with no folder.
				return new AudioAdapterImpl(name);
			}
		}

		public void garbageCollect()
		{
			// Forces an immediate full collection over all generations.
			System.GC.Collect();
		}
	}
}
