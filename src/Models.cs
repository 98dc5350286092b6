/*
 * Holds the star, planet and moon records that Newtonsoft.Json fills from the data file by
 * matching public field names, and adds computed properties over those raw fields. Radius, Mass,
 * Gravity and Light_Distance are recomputed through Helpers on each read, so Mass_Short is
 * reparsed every time and a malformed value throws only when one of these properties is read.
 */
using System;
using System.Collections.Generic;

namespace Science_02
{
    public class Moon
    {
        public string Name;
        public string Type;
        public double Diameter;
        public double Orbital_Period;
        public double Orbital_Distance;
        public string Mass_Short;


        /// <summary>
        /// Same units as Diameter, kilometres in the data; gravity is computed from Diameter, not
        /// from this value.
        /// </summary>
        public double Radius { get { return Diameter / 2.0f; } }
        /// <summary>
        /// Text only; empty when Orbital_Distance is zero.
        /// </summary>
        public string Light_Distance
        {
            get
            {
                return Helpers.GetLightDistance(Orbital_Distance);
            }
        }
        public double Mass
        {
            get
            {
                return Helpers.MassFromShort(Mass_Short);
            }
        }
        /// <summary>
        /// Reads Mass first, so it throws the same way when Mass_Short cannot be parsed.
        /// </summary>
        public double Gravity
        {
            get
            {
                return Helpers.CalculateGravity(Mass, Diameter);
            }
        }
    }
    public class Planet
    {
        public string Name;
        public string Type;
        public string Note;
        public string Classification;
        public double Diameter;
        public double Orbital_Period;
        public double Orbital_Distance;
        public string Mass_Short;
        public string Known_Rings;
        public int Total_Moons;
        public string Notable_Moons;
        public List<Moon> Moons;

        /// <summary>
        /// Starts with an empty list so a planet whose JSON has no Moons entry can still be looped
        /// over.
        /// </summary>
        public Planet()
        {
            this.Moons = new List<Moon>();
        }

        public double Radius { get { return Diameter / 2.0f; } }
        public string Light_Distance
        {
            get
            {
                return Helpers.GetLightDistance(Orbital_Distance);
            }
        }
        public double Mass
        {
            get
            {
                return Helpers.MassFromShort(Mass_Short);
            }
        }
        public double Gravity
        {
            get
            {
                return Helpers.CalculateGravity(Mass, Diameter);
            }
        }
    }

    /// <summary>
    /// A star has no orbital fields, so unlike Planet and Moon it offers no Light_Distance.
    /// </summary>
    public class Star
    {
        public string Name;
        public string Type;
        public string System;
        public double Diameter;
        public string Mass_Short;
        public List<Planet> Planets;

        public Star()
        {
            this.Planets = new List<Planet>();
        }

        public double Radius { get { return Diameter / 2.0f; } }
        public double Mass
        {
            get
            {
                return Helpers.MassFromShort(Mass_Short);
            }
        }
        public double Gravity
        {
            get
            {
                return Helpers.CalculateGravity(Mass, Diameter);
            }
        }
    }
}
