/*
 * Implements the engine's math adapter on System.Math with every angle in degrees. sin and cos
 * convert their input to radians first, and atan2 converts its result back, so callers never
 * handle radians. random draws from one Random created with the object.
 */
using System;
using com.welsavio.engine.adapters;

namespace BallsToTheWall.AdapterImpl
{
    /// <summary>
    /// Contains all the crazy math formulaes everybody hates.
    /// </summary>
    class MathAdapterImpl : MathAdapter
    {
        /// <summary>
        /// One generator per adapter instance, seeded by Random's default time-based seed.
        /// </summary>
        private Random rand = new Random();

        public double convertRadiansToDegrees(double radians)
        {
            double degrees = (180 / Math.PI) * radians;
            return (degrees);
        }

        public double convertDegreesToRadians(double degrees)
        {
            double radians = (degrees * Math.PI) / 180;
            return (radians);
        }

        public float atan2(float x, float y)
        {
            // Arguments go to Math.Atan2 in the order received, so the first one is its y
            // component; for example, (1, 0) gives 90.
            return (float)convertRadiansToDegrees(Math.Atan2(x, y));
        }

        public double getPI()
        {
            return Math.PI;
        }

        public double random()
        {
            return rand.NextDouble();
        }

        public float sin(float v)
        {
            return (float)Math.Sin(this.convertDegreesToRadians(v));
        }

        public float cos(float v)
        {
            return (float)Math.Cos(this.convertDegreesToRadians(v));
        }

        public float squareRoot(float v)
        {
            return ((float)Math.Sqrt(v));
        }
    }
}
