/*
 * Loads a star system from a JSON file and prints it to the console as labelled values with each
 * value in red. Main picks the file, deserializes it into a Star with its Planets and their Moons,
 * prints the system summary, then each planet followed by that planet's moons, and waits for a
 * key. Labelled lines go through Print, which splits its template on the |[data]| marker, and
 * rules come from PrintLine, which depends on the console window width.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
namespace Science_02
{
    class Program
    {
        static void Main(string[] args)
        {
            Star star = new Star();
            var project_filename = "../../../sol.json";
            var local_filename = "sol.json";
            var filepath = "";
            // The lookup order is the first argument if that file exists, then the project folder
            // path used when run from bin/Debug/net10.0, then the working directory.
            if(args.Length > 0 && File.Exists(args[0])) { filepath = args[0];}
            else if (File.Exists(project_filename)) { filepath = project_filename; }
            else if (File.Exists(local_filename)) { filepath = local_filename; }
            else { throw new Exception("Default source [sol.json] file not found!"); }

            // The reader is disposed once the whole file has been read into one string.
            using (StreamReader r = new StreamReader(filepath))
            {
                star = JsonConvert.DeserializeObject<Star>(r.ReadToEnd());
            }

            PrintSystemData(star);

            foreach (var planet in star.Planets)
            {
                PrintPlanetData(planet);
                foreach (var moon in planet.Moons)
                {
                    PrintMoonData(moon, planet);
                }
            }
            // Holds the window open until a key is pressed.
            Console.ReadKey();
        }

        static void PrintSystemData(Star star)
        {
            Print("System: |[data]|", star.System ?? "");
            Print("Name: |[data]|", star.Name ?? "");
            Print("Type: |[data]|", star.Type ?? "");
            Print("Radius: |[data]| km", string.Format("{0:n0}", star.Radius) ?? "");
            Print("Diameter: |[data]| km", string.Format("{0:n0}", star.Diameter) ?? "");
            Print("Mass: |[data]| kg", string.Format("{0:n0}", star.Mass) ?? "");
            Print("Mass Short: |[data]| kg", star.Mass_Short ?? "");
            Print("Gravity: |[data]| (g)", string.Format("{0:n4}", star.Gravity) ?? "");
            // Only a Type of exactly "Planet" counts here and only "Plutoid" below, so any other
            // Type is counted in neither.
            Print("Planets: |[data]|", $"{star.Planets.Where(x => x.Type == "Planet").ToList().Count}");
            // Sums the moon records in the file, which can be fewer than each planet's
            // Total_Moons; the line is skipped when there are none.
            var moon_count = 0;
            foreach (var planet in star.Planets)
            {
                moon_count += planet.Moons.Count;
            }
            if (moon_count > 0)
            {
                Print("Total Moons: |[data]|", $"{moon_count}");
            }
            Print("Kuiper Belt Objects: |[data]|", $"{star.Planets.Where(x => x.Type == "Plutoid").ToList().Count}");
        }

        static void PrintPlanetData(Planet planet)
        {
            PrintLine(8, '=', 8);
            Print("\tName: |[data]|", planet.Name ?? "");
            Print("\tType: |[data]|", planet.Type ?? "");
            if (planet.Classification != null) { Print("\tClassification: |[data]|", planet.Classification ?? ""); }
            if (planet.Note != null) { Print("\tNote: |[data]|", planet.Note ?? ""); }
            Print("\tRadius: |[data]| km", string.Format("{0:n0}", planet.Radius) ?? "");
            Print("\tDiameter: |[data]| km", string.Format("{0:n0}", planet.Diameter) ?? "");
            Print("\tMass: |[data]| kg", string.Format("{0:n0}", planet.Mass) ?? "");
            Print("\tMass Short: |[data]| kg", planet.Mass_Short ?? "");
            Print("\tGravity: |[data]| (g)", string.Format("{0:n4}", planet.Gravity) ?? "");
            Print("\tOrbital Distance: |[data]| km", string.Format("{0:n0}", planet.Orbital_Distance) ?? "");
            Print("\tOrbital Period: |[data]| Earth Days", string.Format("{0:n2}", planet.Orbital_Period) ?? "");
            // Written without a newline so the light time follows on the same line;
            // PrintLightDistance ends it.
            Print("\tLight Distance: ");
            Helpers.PrintLightDistance(planet.Orbital_Distance);
            // Moons.Count is the number of moon records printed below, while Total_Moons comes
            // straight from the data.
            if (planet.Moons.Count > 0)
            {
                Print("\tMoons of Interest: |[data]|", $"{planet.Moons.Count}");
            }
            if (planet.Total_Moons > 0)
            {
                Print("\tTotal Moons: |[data]|", $"{planet.Total_Moons}");
                Print("\tNote-worthy Moons: |[data]|", planet.Notable_Moons ?? "");
            }
        }


        static void PrintMoonData(Moon moon, Planet planet)
        {
            // Indented further than the planet rule so moons read as nested under their planet.
            PrintLine(16, "-", 8);
            Print("\t\tName: |[data]|", moon.Name ?? "");
            Print("\t\tType: |[data]|", moon.Type ?? "");
            Print("\t\tRadius: |[data]| km", string.Format("{0:n0}", moon.Radius) ?? "");
            Print("\t\tDiameter: |[data]| km", string.Format("{0:n0}", moon.Diameter) ?? "");
            Print("\t\tMass: |[data]| kg", string.Format("{0:n0}", moon.Mass) ?? "");
            Print("\t\tMass Short: |[data]| kg", moon.Mass_Short ?? "");
            Print("\t\tGravity: |[data]| (g)", string.Format("{0:n4}", moon.Gravity) ?? "");
            Print("\t\tOrbital Distance: |[data]| km", string.Format("{0:n0}", moon.Orbital_Distance) ?? "");
            Print("\t\tOrbital Period: |[data]| Earth Days", string.Format("{0:n2}", moon.Orbital_Period) ?? "");
            Print("\t\tLight Distance to planet: ");
            Helpers.PrintLightDistance(moon.Orbital_Distance);
            // Planet distance minus and plus the moon's orbit give the cases with the moon between
            // planet and star or beyond the planet.
            Print("\t\tLight Distance to star (min): ");
            Helpers.PrintLightDistance(planet.Orbital_Distance - moon.Orbital_Distance);
            Print("\t\tLight Distance to star (max): ");
            Helpers.PrintLightDistance(planet.Orbital_Distance + moon.Orbital_Distance);
        }

        private static void Print(string text)
        {
            Console.Write(text);
        }

        /// <summary>
        /// Without the marker, split has one element and split[1] throws; text after a second
        /// marker is dropped.
        /// </summary>
        private static void Print(string info, string data)
        {
            var color = Console.ForegroundColor;
            var split = info.Split("|[data]|");
            Console.ForegroundColor = color;
            Console.Write(split[0]);
            Console.ForegroundColor = ConsoleColor.Red;
            Console.Write(data);
            Console.ForegroundColor = color;
            Console.Write(split[1] + "\n");
        }
        /// <summary>
        /// The shorter overloads turn a char into a string and default missing margins to zero
        /// before reaching the full version.
        /// </summary>
        private static void PrintLine(char character) { PrintLine(character.ToString()); }
        private static void PrintLine(char character, int suffix_space) { PrintLine(0, character.ToString(), suffix_space); }
        private static void PrintLine(int prefix_space, char character, int suffix_space) { PrintLine(prefix_space, character.ToString(), suffix_space); }
        private static void PrintLine(string character) { PrintLine(0, character, 0); }
        private static void PrintLine(string character, int suffix_space) { PrintLine(0, character, suffix_space); }
        /// <summary>
        /// With a 120-column window, PrintLine(8, '=', 8) moves to column 8 of the current row and
        /// writes 103 characters; when the margins leave no room, max is zero or less and only the
        /// newline is written.
        /// </summary>
        private static void PrintLine(int prefix_space, string character, int suffix_space)
        {
            int max = (Console.WindowWidth - 1) - prefix_space - suffix_space;
            Console.SetCursorPosition(prefix_space, Console.CursorTop);
            for (int i = 0; i < max; i++)
            {
                Console.Write(character);
            }
            Console.Write("\n");
        }
    }
}
