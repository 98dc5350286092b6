/*
 * Runs the program's entry point through reflection and checks its report. It is run against a
 * temporary JSON system, an empty nested folder and the src folder, with the console output
 * captured. Run swaps Console.Out and RunIn swaps the working directory, and each restores its
 * state in a finally block. RunIn calls Run because Main resolves its default file against the
 * current directory. Each run is expected to end in an exception, so the report is read from
 * whatever was written before it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Science_02.Tests
{
    /// <summary>
    /// These tests run the program's entry point, which reads the working directory and writes to
    /// the console, so they stay in one class and one collection.
    /// </summary>
    [Collection("Console")]
    public class ProgramTests
    {
        /// <summary>
        /// Holds one star, one planet with one detailed moon, and one Plutoid. The asserted counts
        /// treat the Plutoid as a Kuiper Belt object rather than a planet. Rocky's mass uses caret
        /// notation.
        /// </summary>
        const string system_json = @"{
            ""Name"": ""Test Star"", ""Type"": ""G2V"", ""System"": ""Test"", ""Diameter"": 2000, ""Mass_Short"": ""1e+20"",
            ""Planets"": [
                { ""Name"": ""Rocky"", ""Type"": ""Planet"", ""Classification"": ""Terrestrial"", ""Diameter"": 12742,
                  ""Orbital_Period"": 365.25, ""Orbital_Distance"": 149600000, ""Mass_Short"": ""5.972^24"",
                  ""Total_Moons"": 2, ""Notable_Moons"": ""Luna, Other"",
                  ""Moons"": [ { ""Name"": ""Luna"", ""Type"": ""Moon"", ""Diameter"": 3474, ""Orbital_Period"": 27.3,
                                 ""Orbital_Distance"": 384400, ""Mass_Short"": ""7.342e+22"" } ] },
                { ""Name"": ""Icy"", ""Type"": ""Plutoid"", ""Diameter"": 2376, ""Orbital_Period"": 90560,
                  ""Orbital_Distance"": 5900000000, ""Mass_Short"": ""1.303e+22"" }
            ]
        }";

        /// <summary>
        /// Runs Main and returns what it threw and the report it wrote. With no console input the
        /// closing Console.ReadKey throws InvalidOperationException once the report is written.
        /// </summary>
        static (Exception error, string report) Run(params string[] args)
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Invoking through reflection wraps whatever Main throws in
                // TargetInvocationException, and the real failure is its InnerException. args goes
                // in as the single element of the argument array.
                var error = Assert.Throws<TargetInvocationException>(() => typeof(Star).Assembly.EntryPoint.Invoke(null, new object[] { args }));
                // The output is read after the throw, so it holds everything Main wrote before
                // failing.
                return (error.InnerException, output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        static (Exception error, string report) RunIn(string directory)
        {
            var current = Directory.GetCurrentDirectory();
            // The current directory is process-wide, which is one more reason these tests share
            // the Console collection and do not run in parallel with the others in it.
            Directory.SetCurrentDirectory(directory);
            try
            {
                return Run();
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
            }
        }

        [Fact]
        public void Reports_the_system_named_as_first_argument()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, system_json);
            var (error, report) = Run(path);
            File.Delete(path);
            // Splitting on \n lets each assertion match a whole line exactly.
            var lines = report.Split('\n');

            Assert.IsType<InvalidOperationException>(error);
            Assert.Contains("System: Test", lines);
            Assert.Contains("Name: Test Star", lines);
            // Diameter 2000 is halved to a radius of 1,000 km, and Mass_Short 1e+20 is printed in
            // full with thousands separators.
            Assert.Contains("Radius: 1,000 km", lines);
            Assert.Contains("Mass: 100,000,000,000,000,000,000 kg", lines);
            Assert.Contains("Gravity: 0.0067 (g)", lines);
            Assert.Contains("Planets: 1", lines);
            // Counts only the moons listed in Moons arrays, which is just Luna. Rocky's own
            // Total_Moons of 2 appears on the planet's tab-indented line.
            Assert.Contains("Total Moons: 1", lines);
            Assert.Contains("Kuiper Belt Objects: 1", lines);
            // Only Rocky has a Classification; Icy has none and must produce no Classification
            // line at all.
            Assert.Equal(new[] { "\tClassification: Terrestrial" }, lines.Where(x => x.Contains("Classification")));
            Assert.Contains("\tLight Distance: 8 Minutes, 19 Seconds", lines);
            Assert.Contains("\tMoons of Interest: 1", lines);
            Assert.Contains("\tTotal Moons: 2", lines);
            Assert.Contains("\tNote-worthy Moons: Luna, Other", lines);
            Assert.Contains("\t\tLight Distance to planet: 1 Seconds, 282 Milliseconds", lines);
            // These match Rocky's distance minus and plus Luna's. 149,216,000 km gives 8 min 17 s,
            // and 149,984,400 km gives 8 min 20 s.
            Assert.Contains("\t\tLight Distance to star (min): 8 Minutes, 17 Seconds", lines);
            Assert.Contains("\t\tLight Distance to star (max): 8 Minutes, 20 Seconds", lines);
            // Each rule stands on its own line, just before the body's name.
            Assert.Matches("\n=*\n\tName: Rocky\n", report);
            Assert.Matches("\n=*\n\tName: Icy\n", report);
            Assert.Matches("\n-*\n\t\tName: Luna\n", report);
        }

        [Fact]
        public void Without_argument_or_sol_json_throws()
        {
            // Nested, so that the ../../../sol.json that Main looks for is inside this folder too.
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The deep folder is created under root, and root is then removed recursively.
            var (error, _) = RunIn(Directory.CreateDirectory(Path.Combine(root, "a", "b", "c")).FullName);
            Directory.Delete(root, true);

            // The exception message is compared word for word.
            Assert.Equal("Default source [sol.json] file not found!", error.Message);
        }

        [Fact]
        public void Without_argument_reports_the_shipped_solar_system()
        {
            // Climbs from the test build output to the src folder and runs there with no argument,
            // so Main falls back to its default source file.
            var (error, report) = RunIn(Path.Combine(AppContext.BaseDirectory, "../../../../src"));
            var lines = report.Split('\n');

            Assert.IsType<InvalidOperationException>(error);
            Assert.Contains("Name: Sun", lines);
            Assert.Contains("Planets: 8", lines);
            Assert.Contains("Total Moons: 10", lines);
            Assert.Contains("Kuiper Belt Objects: 4", lines);
            // Twelve bodies appear at planet depth, eight planets plus four Kuiper Belt objects.
            // The ten at moon depth match Total Moons.
            Assert.Equal(12, lines.Count(x => x.StartsWith("\tName: ")));
            Assert.Equal(10, lines.Count(x => x.StartsWith("\t\tName: ")));
        }
    }
}
