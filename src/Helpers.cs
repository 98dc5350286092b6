/*
 * Converts orbital distances in kilometres into light travel times, returned as text or written to
 * the console with each number in red, and derives surface gravity from a mass string and a
 * diameter. MassFromShort parses the mass, and CalculateGravity turns the diameter into a radius
 * in metres, then a force on a one-kilogram test mass, then an acceleration. GetLightDistance and
 * PrintLightDistance use the same TimeSpan breakdown, so a layout change to one belongs in the
 * other too.
 */
using System;

namespace Science_02
{
    public static class Helpers
    {
        /// <summary>
        /// Kilometres per second, so distances passed to the light-time methods must be in
        /// kilometres.
        /// </summary>
        const double speed_of_light = 299792.458;// km/s
        /// <summary>
        /// Scales by a power of ten rather than raising to a power: PowerOf(3.1855, 6) gives
        /// 3,185,500.
        /// </summary>
        public static double PowerOf(double number, int power) { return number * Math.Pow(10, power); }
        /// <summary>
        /// Accepts "5.972e+24" or "5.972^24"; both split into 5.972 and 24 and give 5.972 × 10^24.
        /// A string with neither separator splits into one element, so split[1] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static double MassFromShort(string mass_short)
        {
            var split = mass_short.Contains("e+") ? mass_short.Split("e+") : mass_short.Split('^');
            var power = int.Parse(split[1]);
            return double.Parse(split[0]) * (Math.Pow(10, power));
        }

        public static string GetLightDistance(double distance)
        {
            // For example, 384400 km / 299792.458 km/s is about 1.2822 s, which gives "1 Seconds,
            // 282 Milliseconds".
            var span = TimeSpan.FromSeconds(DistanceInLightSeconds(distance));
            var current = Console.ForegroundColor;
            var colour = ConsoleColor.Red;
            var result = "";
            if (span.Days > 0)
            {
                Console.ForegroundColor = colour;
                result += $"{span.Days}";
                Console.ForegroundColor = current;
                result += $" Days";
            }
            if (span.Hours > 0)
            {
                // A separator is added whenever any earlier part was written.
                if (span.Days > 0) { result += $", "; }
                Console.ForegroundColor = colour;
                result += $"{span.Hours}";
                Console.ForegroundColor = current;
                result += $" Hours";
            }
            if (span.Minutes > 0)
            {
                if (span.Days > 0 || span.Hours > 0) { result += $", "; }
                Console.ForegroundColor = colour;
                result += $"{span.Minutes}";
                Console.ForegroundColor = current;
                result += $" Minutes";
            }
            if (span.Seconds > 0)
            {
                if (span.Days > 0 || span.Hours > 0 || span.Minutes > 0) { result += $", "; }
                Console.ForegroundColor = colour;
                result += $"{span.Seconds}";
                Console.ForegroundColor = current;
                result += $" Seconds";
            } 
            // Milliseconds appear only when the minutes part is zero, so Earth's 149,600,000 km
            // (about 499.0 s) reads "8 Minutes, 19 Seconds". Minutes is left out of this separator
            // test because it is zero here.
            if(span.Minutes == 0 && span.Milliseconds > 0)
            {
                if (span.Days > 0 || span.Hours > 0 || span.Seconds > 0) { result += $", "; }
                Console.ForegroundColor = colour;
                result += $"{span.Milliseconds}";
                Console.ForegroundColor = current;
                result += $" Milliseconds";
            }

            // A zero distance leaves every part at zero and returns an empty string.
            return result;
        }

        /// <summary>
        /// Writes the same parts in the same order as GetLightDistance, restoring the previous
        /// colour after each number, and ends the line, so callers write their label first without
        /// a newline.
        /// </summary>
        public static void PrintLightDistance(double distance)
        {
            var span = TimeSpan.FromSeconds(DistanceInLightSeconds(distance));
            var current = Console.ForegroundColor;
            var colour = ConsoleColor.Red;
            if (span.Days > 0)
            {
                Console.ForegroundColor = colour;
                Console.Write($"{span.Days}");
                Console.ForegroundColor = current;
                Console.Write($" Days");
            }
            if (span.Hours > 0)
            {
                if (span.Days > 0) { Console.Write($", "); }
                Console.ForegroundColor = colour;
                Console.Write($"{span.Hours}");
                Console.ForegroundColor = current;
                Console.Write($" Hours");
            }
            if (span.Minutes > 0)
            {
                if (span.Days > 0 || span.Hours > 0) { Console.Write($", "); }
                Console.ForegroundColor = colour;
                Console.Write($"{span.Minutes}");
                Console.ForegroundColor = current;
                Console.Write($" Minutes");
            }
            if (span.Seconds > 0)
            {
                if (span.Days > 0 || span.Hours > 0 || span.Minutes > 0) { Console.Write($", "); }
                Console.ForegroundColor = colour;
                Console.Write($"{span.Seconds}");
                Console.ForegroundColor = current;
                Console.Write($" Seconds");
            }
            if (span.Minutes == 0 && span.Milliseconds > 0)
            {
                if (span.Days > 0 || span.Hours > 0 || span.Seconds > 0) { Console.Write($", "); }
                Console.ForegroundColor = colour;
                Console.Write($"{span.Milliseconds}");
                Console.ForegroundColor = current;
                Console.Write($" Milliseconds");
            }
            Console.Write($"\n");
        }

        private static double DistanceInLightSeconds(double distance) { return distance / speed_of_light; }


        // Gravity
        public static double CalculateGravity(double mass, double diameter) {
            // Converts kilometres to a radius in metres: 12,742 km becomes 6.371 after dividing by
            // 1000 and halving, then 6,371,000 after scaling by 10^6.
            var radius = Helpers.PowerOf((diameter / 1000) / 2, 6);
            // For Earth, 5.972e24 kg at 6,371,000 m gives about 9.81 N on one kilogram; dividing
            // by that one kilogram leaves the same number in m/s².
            var force = CalculateForce(mass, radius);
            var accel = CalculateAcceleration(force, 1);
            return accel;
        }

        static double CalculateAcceleration(double force, double mass)
        {
            return force / mass;
        }

        static double CalculateForce(double mass, double radius)
        {
            // G × M / r² with the second mass fixed at one kilogram.
            return mass * 1.0f / (radius * radius) * UniversalGravitationalConstant();
        }

        static double UniversalGravitationalConstant() { return 6.67 * Math.Pow(10, -11); }
    }
}
