/*
 * Converts trimmed text to int or float for the engine's parser interface; floats parse with the
 * invariant culture, so a dot is always the decimal separator.
 */
using System.Globalization;

namespace BallsToTheWall.AdapterImpl
{
	/// <summary> ParserAdapter implementation
	/// 
	/// </summary>
	internal class ParserAdapterImpl : com.welsavio.engine.adapters.ParserAdapter
	{
		public int toInteger(string value, int radix)
		{
			return int.Parse(value.Trim(), NumberStyles.Integer);
		}
		public string toString(int value, int radix)
		{
			return "";
		}
		public float toFloat(string value)
		{
			return float.Parse(value.Trim(), CultureInfo.InvariantCulture);
		}
	}
}
