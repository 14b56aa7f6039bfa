// Stand-in for the simulator's parameter server: an in-process store of the server's variables,
// loaded from ServerVariables.tsv (list, name, type, start value, enum names), that the mirrors
// of NetParamLibCS read, write and listen to, and that NetClientLib reads profile settings from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace NetParamLibCS
{
    internal sealed class ServerVariable
    {
        public string List;
        public string Name;
        public string Type;
        public IReadOnlyList<string> EnumNames;
        public object Value;
        private readonly List<Parameter> mirrors = new List<Parameter>();

        public bool IsModelVariable => Type.StartsWith("var", StringComparison.Ordinal);

        public void AddMirror(Parameter mirror)
        {
            lock (mirrors) mirrors.Add(mirror);
        }

        public Parameter[] Mirrors()
        {
            lock (mirrors) return mirrors.ToArray();
        }

        /// <summary>
        /// Stores the value and raises the value listeners of every mirror of this variable.
        /// </summary>
        public void Set(object value)
        {
            lock (mirrors) Value = value;
            foreach (var mirror in Mirrors())
            {
                mirror.RaiseValueChanged();
            }
        }
    }

    internal sealed class ParameterServer
    {
        public const string ProfileList = "Profile";
        public static readonly ParameterServer Instance = Load();

        private readonly Dictionary<(string, string), ServerVariable> variables = new Dictionary<(string, string), ServerVariable>();

        public ServerVariable Find(string listName, string name)
        {
            return variables.TryGetValue((listName, name), out var variable) ? variable : null;
        }

        private static ParameterServer Load()
        {
            var server = new ParameterServer();
            using var stream = typeof(ParameterServer).Assembly.GetManifestResourceStream("ServerVariables.tsv");
            using var reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                var cols = line.Split('\t');
                var variable = new ServerVariable
                {
                    List = cols[0],
                    Name = cols[1],
                    Type = cols[2],
                    EnumNames = cols.Length > 4 && cols[4].Length > 0 ? cols[4].Split(',') : Array.Empty<string>()
                };
                variable.Value = ParseValue(variable.Type, cols.Length > 3 ? cols[3] : "");
                server.variables[(variable.List, variable.Name)] = variable;
            }
            return server;
        }

        private static object ParseValue(string type, string text)
        {
            var c = CultureInfo.InvariantCulture;
            bool empty = text.Length == 0;
            switch (type)
            {
                case "int":
                case "varint":
                case "varenum":
                    return empty ? 0 : int.Parse(text, c);
                case "double":
                case "vardouble":
                    return empty ? 0.0 : double.Parse(text, c);
                case "float":
                    return empty ? 0f : float.Parse(text, c);
                case "bool":
                case "eventbool":
                    return !empty && bool.Parse(text);
                case "string":
                    return text;
                case "event":
                    return null;
                default:
                    throw new InvalidDataException($"Unknown variable type '{type}' in ServerVariables.tsv");
            }
        }
    }
}
