/*
 * Contract that parses strings to integers with a radix or to floats, and formats integers to
 * strings with a radix.
 */
using System;

namespace com.welsavio.engine.adapters
{
	public interface ParserAdapter
	{
		int toInteger(String value, int radix);
		String toString(int value, int radix);
		float toFloat(String value);
	}
}
