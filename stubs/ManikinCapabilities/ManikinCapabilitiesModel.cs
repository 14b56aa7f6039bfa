// Stand-in for the manikin capability model (outside code that can't be had): answers what a
// manikin type supports from ManikinCapabilities.txt beside this assembly, with only the members
// the callers use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace Zalrevel.ManikinCapabilitiesHelper
{
    public class ManikinCapabilitiesModel
    {
        private static ManikinCapabilitiesModel instance;

        /// <summary>One line of the data file: manikin|name|kind|values.</summary>
        private sealed class Entry
        {
            public ManikinNameEnum Manikin;
            public string Name;
            public string Kind;
            public string[] Values;
        }

        public sealed class Range
        {
            public double Min { get; }
            public double Max { get; }

            public Range(double min, double max)
            {
                Min = min;
                Max = max;
            }
        }

        public sealed class EnumMap
        {
            private readonly Dictionary<string, string> map;

            internal EnumMap(Dictionary<string, string> map)
            {
                this.map = map;
            }

            /// <summary>The mapped value of a choice, or null for a choice the map lacks.</summary>
            public string LookUp(string choice) => map.TryGetValue(choice, out var value) ? value : null;
        }

        private readonly List<Entry> entries;

        private ManikinCapabilitiesModel(IEnumerable<string> lines)
        {
            entries = lines
                .Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split('|'))
                .Select(f => new Entry
                {
                    Manikin = Enum.Parse<ManikinNameEnum>(f[0]),
                    Name = f[1],
                    Kind = f[2],
                    Values = f.Length > 3 && f[3].Length > 0 ? f[3].Split(';') : new string[0]
                })
                .ToList();
        }

        public static ManikinCapabilitiesModel get()
        {
            if (instance == null)
            {
                var dir = Path.GetDirectoryName(typeof(ManikinCapabilitiesModel).Assembly.Location);
                instance = new ManikinCapabilitiesModel(File.ReadAllLines(Path.Combine(dir, "ManikinCapabilities.txt")));
            }
            return instance;
        }

        private IEnumerable<Entry> Find(string name, ManikinNameEnum manikin, string kind) =>
            entries.Where(e => e.Manikin == manikin && e.Name == name && (kind == null ? e.Kind != "sensor" : e.Kind == kind));

        public bool HasFeature(AllResponsesEnum response, ManikinNameEnum manikin) =>
            Find(response.ToString(), manikin, null).Any();

        /// <summary>The choice names, or null when the manikin offers no choices for the response.</summary>
        public List<string> GetChoices(AllResponsesEnum response, ManikinNameEnum manikin) =>
            Find(response.ToString(), manikin, "choices").FirstOrDefault()?.Values.Select(v => v.Split('=')[0]).ToList();

        /// <summary>The map from choice to number, or null (isMapped false) when no choice carries one.</summary>
        public EnumMap GetEnumMap(AllResponsesEnum response, out bool isMapped, ManikinNameEnum manikin)
        {
            var pairs = (Find(response.ToString(), manikin, "choices").FirstOrDefault()?.Values ?? new string[0])
                .Where(v => v.Contains('='))
                .Select(v => v.Split('='))
                .ToDictionary(p => p[0], p => p[1]);
            isMapped = pairs.Count > 0;
            return isMapped ? new EnumMap(pairs) : null;
        }

        /// <summary>The choices that are values of enumType, as boxed values of it.</summary>
        public List<object> GetEnumChoices(Type enumType, AllResponsesEnum response, ManikinNameEnum manikin)
        {
            var result = new List<object>();
            foreach (var choice in GetChoices(response, manikin) ?? new List<string>())
            {
                if (Enum.TryParse(enumType, choice, out var value))
                {
                    result.Add(value);
                }
            }
            return result;
        }

        /// <summary>The range given for the platform, else one given for any platform; null if none.</summary>
        public Range GetRange(AllResponsesEnum response, PlatformNameEnum platform, ManikinNameEnum manikin)
        {
            var ranges = Find(response.ToString(), manikin, "range").ToList();
            var entry = ranges.FirstOrDefault(e => e.Values[0] == platform.ToString())
                        ?? ranges.FirstOrDefault(e => e.Values[0] == nameof(PlatformNameEnum.notDefined));
            return entry == null
                ? null
                : new Range(double.Parse(entry.Values[1], System.Globalization.CultureInfo.InvariantCulture),
                            double.Parse(entry.Values[2], System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>Whether the manikin takes the sensor; notDefined on either side matches any platform.</summary>
        public bool IsSensorCompatible(string sensor, PlatformNameEnum platform, ManikinNameEnum manikin) =>
            Find(sensor, manikin, "sensor").Any(e =>
                platform == PlatformNameEnum.notDefined
                || e.Values.Length == 0
                || e.Values.Contains(platform.ToString())
                || e.Values.Contains(nameof(PlatformNameEnum.notDefined)));
    }
}
