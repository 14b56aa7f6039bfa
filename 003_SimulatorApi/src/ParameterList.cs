/*
 * Builds list names, adding a "_PM" suffix when the entry assembly's lower-cased full name
 * contains "monitor"; that check runs once, at type initialization.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace SimulatorApi
{
    internal static class ParameterList
    {
        private static readonly bool isPatientMonitor = checkIfPatientMonitor();

        private static bool checkIfPatientMonitor()
        {
            // With no entry assembly the name is empty, so the flag is false.
            return (Assembly.GetEntryAssembly()?.GetName().FullName ?? string.Empty).ToLower().Contains("monitor");
        }

        public static string GetListName(string name)
        {
            if (isPatientMonitor && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                return name + "_PM";
            }
            return name;
        }
    }
}
