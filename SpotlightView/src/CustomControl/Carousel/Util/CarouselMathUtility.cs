using System;
using System.Linq;
namespace SpotlightView.CustomControl.Carousel.Util
{
    /// <summary>
    /// Implements numeric helper functions for carousel angle arithmetic
    /// </summary>
    public class CarouselMathUtility
    {
        #region members

        /// <summary>
        /// This helper variable is necessary for the correct floor-operations performed in float-arithmetic.
        /// When dealing with a product very close to a whole number, we need to adjust the product a little bit
        /// before performing the floor operation in order to obtain correct results in the given precision.
        /// </summary>
        private const double CUSTOM_FLOOR_ADJUSTOR = 0.4;


        private const double DECIMAL_BASE = 10;
        private const int NUM_SIGNIFICANT_DIGITS = 10;
        #endregion

        /// <summary>
        /// Performs the floor operation in the required precision
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimalPlace"></param>
        /// <returns></returns>
        public double FloorDoubleToDecimalPlace(double value, int decimalPlace)
        {
            // This subtracts 0.4 of one unit in the last kept place and then rounds, which floors
            // values that sit just above a step. Example with two places: 1.2349 becomes 123.49,
            // minus 0.4 gives 123.09, divided gives 1.2309, which rounds to 1.23. The 0.4 margin
            // leaves the result one step too high for fractions above 0.9 of a step, for example
            // 1.2395 becomes 1.24.
            double adjustedValue;
            adjustedValue = value * Math.Pow(DECIMAL_BASE, decimalPlace);
            // Large decimalPlace values push the scaled product beyond double precision, and then
            // the adjustment no longer acts as intended.
            adjustedValue -= CUSTOM_FLOOR_ADJUSTOR;
            adjustedValue = adjustedValue / Math.Pow(DECIMAL_BASE, decimalPlace);

            return Math.Round(adjustedValue, decimalPlace);
        }

        /// <summary>
        /// Translates radAngle into the appropriate minimal representative not less than 0
        /// The output is floored down to NUM_SIGNIFICANT_DIGITS, to avoid comparison error in floating point precision
        /// </summary>
        /// <param name="radAngle"></param>
        /// <returns></returns>
        public double NormalizeToMinimalPositiveRad(double radAngle)
        {
            double tempMinimizedRad = MinimizedRad(radAngle);

            // The result lies in [0, 2π). A negative remainder is shifted up by one full turn, so
            // for example -π/2 becomes 3π/2.
            if (tempMinimizedRad < 0.0d)
            {
                return FloorDoubleToDecimalPlace(2 * Math.PI + tempMinimizedRad, NUM_SIGNIFICANT_DIGITS);
            }

            return FloorDoubleToDecimalPlace(tempMinimizedRad, NUM_SIGNIFICANT_DIGITS);
        }

        /// <summary>
        /// getAbsDeltaRad
        /// </summary>
        /// <param name="fromRadAngle">The angle that we need a position difference from (in rad)</param>
        /// <param name="toRadAngle">The angle that we need a position difference to (in rad)</param>
        /// <returns>Returns abs radian position difference required to transit from 'fromRadAngle' to 'toRadAngle'</returns>
        public double GetAbsDeltaRad(double fromRadAngle, double toRadAngle)
        {
            double minimizedFromRadAngle = MinimizedRad(fromRadAngle);
            double minimizedToRadAngle = MinimizedRad(toRadAngle);
            if (minimizedFromRadAngle < 0.0d) minimizedFromRadAngle += 2 * Math.PI;
            if (minimizedToRadAngle < 0.0d) minimizedToRadAngle += 2 * Math.PI;
            // Both angles are shifted into [0, 2π), so the raw difference stays below 2π and the
            // single wrap below always gives a result no greater than π.
            double absDeltaRadAngle = Math.Abs(minimizedFromRadAngle - minimizedToRadAngle);

            if (absDeltaRadAngle > Math.PI)
            {
                double baseProjectedRadAngle = minimizedFromRadAngle - minimizedToRadAngle;

                if (baseProjectedRadAngle < 0.0d)
                {
                    // This takes the shorter way around the circle. Example: from 0.1 to 6.0 gives
                    // 0.1 + 2π - 6.0, which is about 0.383.
                    absDeltaRadAngle = minimizedFromRadAngle + 2 * Math.PI - minimizedToRadAngle;
                }
                else
                {
                    absDeltaRadAngle = minimizedToRadAngle + 2 * Math.PI - minimizedFromRadAngle;
                }
            }

            return absDeltaRadAngle;
        }

        /// <summary>
        /// getSignedDeltaRad
        /// </summary>
        /// <param name="fromRadAngle">The angle that we need a position difference from (in rad)</param>
        /// <param name="toRadAngle">The angle that we need a position difference to (in rad)</param>
        /// <returns>Returns signed radian position difference required to transit from 'fromRadAngle' to 'toRadAngle'</returns>
        public double GetSignedDeltaRad(double fromRadAngle, double toRadAngle)
        {
            // Both angles are normalized into [0, 2π) and floored, so a difference of exactly zero
            // is reliable for equal positions.
            double normalizedFromRadAngle = NormalizeToMinimalPositiveRad(fromRadAngle);
            double normalizedToRadAngle = NormalizeToMinimalPositiveRad(toRadAngle);

            double absDeltaRadAngle = Math.Abs(normalizedFromRadAngle - normalizedToRadAngle);

            if (absDeltaRadAngle == 0.0d)
                return 0.0d;

            double baseProjectedRadAngle = normalizedFromRadAngle - normalizedToRadAngle;

            if (absDeltaRadAngle > Math.PI)
            {

                if (baseProjectedRadAngle < 0.0d)
                {
                    absDeltaRadAngle = normalizedFromRadAngle + 2 * Math.PI - normalizedToRadAngle;
                    // A negative result means a move toward lower angles. Example: from 0.1 to 6.0
                    // returns about -0.383, the short way backward across zero.
                    return -absDeltaRadAngle;
                }
                else
                {
                    absDeltaRadAngle = normalizedToRadAngle + 2 * Math.PI - normalizedFromRadAngle;
                    return absDeltaRadAngle;
                }
            }

            // Within half a turn the result is simply to minus from, so a positive value means the
            // target is at a higher angle.
            return -baseProjectedRadAngle;
        }

        #region private methods
        /// <summary>
        /// Translates radAngle into the appropriate minimal representative
        /// Watch out not to confuse it with representative psoitive angles.
        /// May be negative
        /// </summary>
        /// <param name="radAngle"></param>
        /// <returns>The rad angle reduced to less than one full turn, keeping its sign.</returns>
        private double MinimizedRad(double radAngle)
        {

            if (radAngle < 0.0d)
            {
                // The sign is kept, so -7 becomes about -0.717 rather than a positive angle;
                // callers that need [0, 2π) must use NormalizeToMinimalPositiveRad.
                return -(Math.Abs(radAngle) % (2 * Math.PI));
            }

            return radAngle % (2 * Math.PI);
        }
        #endregion

    }
}
