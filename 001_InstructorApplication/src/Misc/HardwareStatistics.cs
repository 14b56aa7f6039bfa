/*
 * Turns a manikin's XML statistics reply into two lookup maps and an RTF report. Parse3GData walks
 * flat child elements of a root element, each holding a text value and an optional "limit"
 * attribute. Each value goes into Values if it parses as a number and into Texts otherwise; a
 * limit is stored under the element name plus ".limit". At the same time, one RTF paragraph of the
 * form "description=value (limit)" is built per element. Every successful parse replaces both maps
 * and Rtf, so the object always reflects the latest reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using System.Xml;
using System.IO;
using SapsCommonResources;
using NetDataLib;

namespace InstructorApplication.Misc
{
    class HardwareStatistics
    {
        /// <summary>
        /// Values that did not parse as numbers, keyed by element name or by name plus ".limit".
        /// </summary>
        public Dictionary<string,string> Texts { get; } = new Dictionary<string, string>();
        /// <summary>
        /// Numeric values parsed with the invariant culture, keyed the same way as Texts.
        /// </summary>
        public Dictionary<string,double> Values { get; } = new Dictionary<string, double>();
        /// <summary>
        /// Looks the key up in Values only, so a key held in Texts also gives null. The cast
        /// truncates toward zero, so 12.9 gives 12 and -1.5 gives -1.
        /// </summary>
        public int? ValueIntOrNull(string key)
        {
            double v = 0;
            if (Values.TryGetValue(key,out v))
            {
                return (int) v;
            }
            return null;
        }

        /// <summary>
        /// RTF document built by the last successful Parse3GData; it keeps its old value when a
        /// parse fails.
        /// </summary>
        public string Rtf = "";

        public void Parse3GData(string data)
        {
            // "?", "" and "*" are request markers rather than replies, so they leave the previous
            // statistics untouched.
            if (data == "?" || data == "" || data == "*") return;
            try
            {
                Log.Info("Hardware stats received");
                var r = new XmlTextReader(new StringReader(data));
                // With DTDs ignored and no resolver, the reader does not fetch external entities
                // or DTDs named in the data.
                r.DtdProcessing = DtdProcessing.Ignore;
                r.XmlResolver = null;

                string rtf = "";

                // Skip first <statistics>
                string lastNodeName = "";
                // Cleared before reading, so keys absent from the new reply do not survive from an
                // earlier one.
                Texts.Clear();
                Values.Clear();

                // This first read consumes the root element, so the loop starts at its children;
                // the root's own end element later falls into the EndElement case.
                r.Read();
                while(r.Read())
                {
                    string limit = "";
                    switch (r.NodeType)
                    {
                        case XmlNodeType.Element:
                            // For <CompNum limit="1000">42</CompNum>, this appends "Number of
                            // compressions=", and the steps below add "42 (1000)\par ". The result
                            // is Values["CompNum"]=42 and Values["CompNum.limit"]=1000.
                            rtf += GetRtfUnicodeEscapedString(GetHardwareStatDescription(r.Name) + "=");
                            lastNodeName = r.Name;
                            // GetAttribute returns null when the attribute is absent, which is
                            // what the limit check below tests.
                            limit = r.GetAttribute("limit");
                            break;
                        case XmlNodeType.Whitespace:
                            continue;
                        case XmlNodeType.EndElement:
                            continue;
                        // Any other node type, such as a comment or CDATA, is reported and
                        // skipped, and parsing goes on.
                        default:
                            ClientWarningManager.get().reportError("Malformed statistics XML");
                            continue;
                    }

                    // Skip text node; an empty element has none, so the loop's next read takes
                    // what follows it.
                    if (!r.IsEmptyElement)
                        r.Read();
                    // Only an element with text content is recorded; an element with no text adds
                    // its "description=" prefix to the RTF but no value to the maps.
                    if (r.NodeType == XmlNodeType.Text)
                    {
                        rtf += GetRtfUnicodeEscapedString(r.Value);
                        AddParsedParameter(lastNodeName, r.Value);
                        if (limit != null)
                        {
                            rtf += " (" + GetRtfUnicodeEscapedString(limit) + ")";
                            // The limit goes through the same number-or-text split as the value,
                            // under its own key.
                            AddParsedParameter(lastNodeName + ".limit",limit);
                        }
                        rtf += "\\par ";

                        // Skip endElement
                        r.Read();
                        if (r.NodeType != XmlNodeType.EndElement)
                            ClientWarningManager.get().reportError("Malformed statistics XML");
                    }
                }

                // Header with a font table (f0 for values, f1 for the closing paragraph) and
                // \fs20, which is 10 point in RTF half-points; the collected paragraphs go between
                // the header and the closing brace.
                Rtf = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1053\deflangfe1053\deftab1304{\fonttbl{\f0\fscript\fprq2\fcharset0 Tahoma;}{\f1\froman\fprq2\fcharset0 Times New Roman;}}\viewkind4\uc1\pard\f0\fs20 "
                                            + rtf + @"\f1\par}";
            }
            catch (Exception ex)
            {
                // On an XML error the maps may stay partly filled while Rtf keeps the previous
                // report.
                Log.Error( ex,"Error parsing hardware stats");
            }

        }
        /// <summary>
        /// Float plus AllowThousands with the invariant culture accepts "1,234.5" as 1234.5 and
        /// "1e3" as 1000. A value such as "v2.1" fails to parse and is stored as text.
        /// </summary>
        private void AddParsedParameter(string key, string value)
        {
            double v = 0;
            // The manikin writes numbers with a decimal point, whatever the client's locale.
            if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v))
            {
                Values[key] = v;
            }
            else
            {
                Texts[key] = value;
            }
        }

        private static string GetRtfUnicodeEscapedString(string s)
        {
            var sb = new StringBuilder();
            foreach (var c in s)
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c <= 0x7f)
                    sb.Append(c);
                else
                    sb.Append("\\u" + Convert.ToUInt32(c) + "?");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps the known element names to readable, translated labels; any other name is passed to
        /// the translator unchanged, so new statistics still appear under their raw name.
        /// </summary>
        private string GetHardwareStatDescription(string name)
        {
            switch (name)
            {
                case "OnTimeBatt": return Translator.gettextTranslate("Number of minutes powered from battery");
                case "OnTimePwr": return Translator.gettextTranslate("Number of minutes powered on from mains");
                case "PwrOnNum": return Translator.gettextTranslate("Number of times powered on");
                case "CompNum": return Translator.gettextTranslate("Number of compressions");
                case "VentNum": return Translator.gettextTranslate("Number of ventilations");
                case "DrugsAmnt": return Translator.gettextTranslate("Amount of drugs given (uL)");
                case "DrugsTrip": return Translator.gettextTranslate("Amount of drugs since last trip reset (filter change) (mL)");
                case "DrugTrpRes": return Translator.gettextTranslate("Number of trip resets (filter changes)");
                case "FluidAmnt": return Translator.gettextTranslate("Amount of fluid used through system (mL)");
                case "BloodAmnt": return Translator.gettextTranslate("Amount of blood used through system (mL)");
                case "Shock1Num": return Translator.gettextTranslate("Number of defib shocks 0-100 joule");
                case "Shock2Num": return Translator.gettextTranslate("Number of defib shocks 100-200 joule");
                case "Shock3Num": return Translator.gettextTranslate("Number of defib shocks 200-300 joule");
                case "Shock4Num": return Translator.gettextTranslate("Number of defib shocks over 300 joule");
                case "CompressorOnTime": return Translator.gettextTranslate("Internal compressor number of running minutes");
                default: return Translator.gettextTranslate(name);
            }

        }
    };
}
