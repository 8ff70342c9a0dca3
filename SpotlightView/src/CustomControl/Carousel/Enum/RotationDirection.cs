/*
 * Three rotation direction values: clockwise, counter-clockwise and NA.
 */
using System;

namespace SpotlightView.CustomControl.Carousel.Enum
{
    public enum RotationDirection
    {
        CLOCKWISE,
        COUNTER_CLOCKWISE,
        NA
    }
}
