/*
 * Supplies one shared static brush for two-colour fills.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace ProjectTaskDriver
{
    public static class UNCEFACTBrushes
    {
        /// <summary>
        /// Red and yellow each have a stop at offset 0.5, so they meet at a hard edge with no
        /// blending: the left half is solid red and the right half is solid yellow, split
        /// horizontally by the two points.
        /// </summary>
        public static readonly LinearGradientBrush RedYellowBrush = new LinearGradientBrush(
            new GradientStopCollection()
            {
                new GradientStop(Colors.Red, 0),
                new GradientStop(Colors.Red, 0.5),
                new GradientStop(Colors.Yellow, 0.5), 
                new GradientStop(Colors.Yellow, 1)
            },
            new Point(0, 0.5), new Point(1, 0.5)                        
        );
    }
}
