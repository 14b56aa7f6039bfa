// Stand-in for the common resources library's Translator (SapsCommonResources): looks a text id up in
// the catalogue Translations.tsv beside it (id, tab, text); an id it lacks is returned as it is.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace SapsCommonResources
{
    public static class Translator
    {
        private static readonly Dictionary<string, string> texts = Load();

        public static string gettextTranslate(string id, bool reportMissing = true)
        {
            if (texts.TryGetValue(id, out var text))
                return text;
            if (reportMissing)
                Trace.WriteLine("No translation for " + id);
            return id;
        }

        private static Dictionary<string, string> Load()
        {
            var result = new Dictionary<string, string>();
            using var reader = new StreamReader(typeof(Translator).Assembly.GetManifestResourceStream("Translations.tsv"));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var tab = line.IndexOf('\t');
                if (tab > 0 && !line.StartsWith("#", StringComparison.Ordinal))
                    result[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
            return result;
        }
    }
}
