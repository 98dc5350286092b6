/*
 * Tests the Helpers conversions: reading mass written in e or caret notation, surface gravity from
 * mass and diameter, and light-travel text. For light travel, a Planet's Light_Distance string is
 * checked against what PrintLightDistance writes to a redirected console.
 */
using System;
using System.IO;
using Xunit;

namespace Science_02.Tests
{
    /// <summary>
    /// PrintLightDistance writes to the console, so this class shares the collection of the tests
    /// that capture it.
    /// </summary>
    [Collection("Console")]
    public class HelpersTests
    {
        [Fact]
        public void Mass_from_short_reads_both_notations_and_rejects_others()
        {
            // Dividing by 1e24 scales the value so the ten-place comparison means something; at
            // 5.972e24 ten decimal places would ask for an exact match.
            Assert.Equal(5.972, Helpers.MassFromShort("5.972e+24") / 1e24, 10);
            Assert.Equal(Helpers.MassFromShort("5.972e+24"), Helpers.MassFromShort("5.972^24"));
            // A string with neither an e+ nor a caret exponent is expected to fail with
            // IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => Helpers.MassFromShort("5.972"));
        }

        [Fact]
        public void Gravity_of_earth_is_about_9_81()
        {
            // Earth's mass in kg and diameter in km are checked to two decimal places only.
            Assert.Equal(9.81, Helpers.CalculateGravity(5.972e+24, 12742), 2);
        }

        /// <summary>
        /// The text that a Planet's Light_Distance gives is also what PrintLightDistance writes.
        /// </summary>
        [Theory]
        [InlineData(384400, "1 Seconds, 282 Milliseconds")]
        [InlineData(149600000, "8 Minutes, 19 Seconds")]
        [InlineData(299792.458, "1 Seconds")]
        [InlineData(1088396518.77, "1 Hours, 30 Seconds, 500 Milliseconds")]
        [InlineData(1079327797, "1 Hours, 250 Milliseconds")]
        [InlineData(26000000000, "1 Days, 5 Minutes, 26 Seconds")]
        public void Light_distance_text_names_each_part_as_printed(double distance, string text)
        {
            Assert.Equal(text, new Planet { Orbital_Distance = distance }.Light_Distance);
            // Console.Out is saved before redirecting and restored in finally, so a failing call
            // cannot leave later tests writing into this StringWriter.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Helpers.PrintLightDistance(distance);
            }
            finally
            {
                Console.SetOut(console);
            }
            // The printed text must be followed by exactly one \n and nothing else.
            Assert.Equal(text + "\n", output.ToString());
        }
    }
}
