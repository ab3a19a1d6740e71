/*
 * Math contract supplying pi, random values, square root, cos, sin and atan2.
 */
namespace com.welsavio.engine.adapters
{
	public interface MathAdapter
	{	
		double getPI();
		
		double random();
		
		float squareRoot(float f);
		
		float cos(float deg);
			
		float sin(float deg);
		
		float atan2(float x, float y);
	}
}
