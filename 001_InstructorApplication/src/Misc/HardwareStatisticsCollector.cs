/*
 * Keeps one current HardwareStatistics filled from two server-mirrored string parameters. One
 * carries the XML statistics reply and the other carries JSON lifetime data. ConnectionObtained
 * must run first: it creates both mirrors, registers the change handlers and runs each handler
 * once so an existing value is read at once. The XML handler reparses into the shared object,
 * raises hardwareStatisticsChangedEvent and signals a manual-reset event. RequestStatistics writes
 * the request markers to the XML parameter and waits on that event. The JSON handler replaces the
 * shared object with one built from selected lifetime counters.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

using ZalrevelUtil;
using NetParamLibCS;
using NetClientLib;
using NetDataLib;

using Newtonsoft.Json.Linq;

namespace InstructorApplication.Misc
{
    class HardwareStatisticsCollector
    {
        public delegate void HardwareStatisticsCallbackDelegate(HardwareStatistics stats);

        /// <summary>
        /// Raised by the XML handler after each successful parse, before waiters on the received
        /// event are released.
        /// </summary>
        public event HardwareStatisticsCallbackDelegate hardwareStatisticsChangedEvent;

        /// <summary>
        /// Name of the parameter list that both mirrored parameters are created in.
        /// </summary>
        private static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");

        const int hardwareStatsCollectionTimeoutMs = 10000;
        /// <summary>
        /// Manual-reset, so once set it stays signalled until RequestStatistics resets it;
        /// WaitForPendingData then returns at once.
        /// </summary>
        ManualResetEvent hardwareStatisticsReceivedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Shared by both change handlers and RequestStatistics. It is null until one of the
        /// parameters has delivered data.
        /// </summary>
        HardwareStatistics currentHardwareStatistics;

        // to-5 data
        private ParameterDocValue<string> simMan3GHardwareStatsDoc = null;
        /// <summary>
        /// Chooses in RequestStatistics between actively asking the XML parameter and returning
        /// whatever is already held.
        /// </summary>
        public bool IsCollectingFrom3G { get; set; }

        // to-6 data
        private ParameterDocValue<string> linkboxHardwareStatsDoc = null;

        // Parameter names to help extract data coming from VS2 at the end of a training session
        private const string VS2_MANIKIN_LIFETIME_DATA = "manikin_lifetime_data";
        private const string VS2_LIFETIME_COMPRESSION_COUNTER = "lifetime_compression_counter";
        private const string VS2_LIFETIME_VENTILATION_COUNTER = "lifetime_ventilation_counter";
        private const string VS2_LIFETIME_SESSION_COMPRESSION_COUNTER = "lifetime_training_session_compression_counter";
        private const string VS2_LIFETIME_SESSION_VENTILATION_COUNTER = "lifetime_training_session_ventilation_counter";
        private const string VS2_TRAINING_SESSION_TIME = "lifetime_training_session_time_s";
        private const string VS2_LIFETIME_UPTIME = "lifetime_uptime_s";

        public void ConnectionObtained(INetClient initializedNetClient)
        {
            try
            {
                // Each subscription has its own try block, so a failure on the first parameter
                // does not stop the second.
                simMan3GHardwareStatsDoc = (ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter(
                    ParameterListName, "SAPS_ManikinStatistics",
                    NetParamLibCS.ParameterType.PT_STRING);

                simMan3GHardwareStatsDoc?.AddValueListener(SimMan3GHardwareStatisticsChanged);
                // Runs the handler once by hand, so a value already on the server is parsed
                // without waiting for a change.
                SimMan3GHardwareStatisticsChanged(null, new EventArgs());
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().addDataToLocalLog("Error subscribing to SAPS_ManikinStatistics: " + ex);
            }

            try
            {
                linkboxHardwareStatsDoc = (ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter(
                    ParameterListName, "MM manikinLifetimeData",
                    NetParamLibCS.ParameterType.PT_STRING);

                linkboxHardwareStatsDoc?.AddValueListener(LinkboxHardwareStatisticsChanged);
                // Same immediate read for the JSON lifetime parameter.
                LinkboxHardwareStatisticsChanged(null, new EventArgs());
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().addDataToLocalLog("Error subscribing to MM manikinLifetimeData: " + ex);
            }
 
        }

        public async Task<HardwareStatistics> RequestStatisticsAsync()
        {
            return await RequestStatistics();
        }

        /// <summary>
        /// Runs on a task so the caller is not blocked for up to 10 s. When collecting from the XML
        /// parameter, it returns the refreshed statistics if a reply arrives in time. Otherwise, on
        /// an exception or on timeout, it logs "timed out" and gives null. When not collecting, it
        /// returns the current object at once, which may be null or may hold JSON-derived data.
        /// </summary>
        public Task<HardwareStatistics> RequestStatistics()
        {
            var timeoutMs = hardwareStatsCollectionTimeoutMs;
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    if (IsCollectingFrom3G && simMan3GHardwareStatsDoc!=null)
                    {
                        // Locking the event object means only one request at a time can reset it
                        // and wait; a second request's Reset cannot cancel the first one's wait.
                        lock (hardwareStatisticsReceivedEvent)
                        {
                            hardwareStatisticsReceivedEvent.Reset();
                            ClientWarningManager.get().addDataToLocalLog("Hardware stats requested");
                            // Trig the change event
                            simMan3GHardwareStatsDoc.paramValue = "*";
                            simMan3GHardwareStatsDoc.paramValue = "?";

                            if (hardwareStatisticsReceivedEvent.WaitOne(TimeSpan.FromMilliseconds(timeoutMs)))
                            {
                                ClientWarningManager.get().addDataToLocalLog("Hardware stats received");
                                return currentHardwareStatistics;
                            }
                        }
                    }
                    else
                    {
                        return currentHardwareStatistics;
                    }
                }
                catch (Exception ex)
                {
                    ClientWarningManager.get().addDataToLocalLog("Hardware stats error : " + ex);
                }

                ClientWarningManager.get().addDataToLocalLog("Hardware stats timed out");
                return null;
            });
        }


        /// <summary>
        /// Skips the request markers and empty values, reuses the existing statistics object,
        /// parses the XML into it, then notifies subscribers before releasing the waiter in
        /// RequestStatistics.
        /// </summary>
        void SimMan3GHardwareStatisticsChanged(object sender, EventArgs args)
        {

            if (simMan3GHardwareStatsDoc==null || simMan3GHardwareStatsDoc?.paramValue == "?" || simMan3GHardwareStatsDoc?.paramValue == "" || simMan3GHardwareStatsDoc?.paramValue == "*")
                return;

            ClientWarningManager.get().addDataToLocalLog("Hardware stats received");

            if (currentHardwareStatistics == null)
            {
                currentHardwareStatistics = new HardwareStatistics();
            }

            // Fill the text and double maps (Values and Texts) with data coming from VS1/SimMan 3G SAPS Manikin statistics
            currentHardwareStatistics.Parse3GData(simMan3GHardwareStatsDoc?.paramValue);

            currentHardwareStatistics.ValueIntOrNull("TimeSinceStartMs");

            hardwareStatisticsChangedEvent?.Invoke(currentHardwareStatistics);
            hardwareStatisticsReceivedEvent.Set();
        }

        /// <summary>
        /// Builds a fresh statistics object from the JSON "manikin_lifetime_data" object, which
        /// drops any previously parsed XML data. It neither raises hardwareStatisticsChangedEvent
        /// nor sets the received event; its result reaches callers through RequestStatistics when
        /// it is not collecting from the XML parameter.
        /// </summary>
        void LinkboxHardwareStatisticsChanged(object sender, EventArgs args)
        {
            if (string.IsNullOrEmpty(linkboxHardwareStatsDoc?.paramValue))
                return;

            // Initialize an new string-double dictionnary
            currentHardwareStatistics = new HardwareStatistics();

            // Read the json string
            JObject jsonObject = JObject.Parse(linkboxHardwareStatsDoc.paramValue);

            // Get manikin_lifetime_data object from json data
            JToken jsonToken;
            // When "manikin_lifetime_data" is missing or is not an object, the new statistics
            // object stays empty.
            if (jsonObject.TryGetValue(VS2_MANIKIN_LIFETIME_DATA, out jsonToken))
            {
                // Check type and cast
                JObject manikinLifetimeObject = jsonToken as JObject;

                if (manikinLifetimeObject != null)
                {
                    // Extract the VS2 specific data and convert them to Hardware manikin statistics
                    SetHardwareStatFromLinkboxData("LifetimeSessionTime", manikinLifetimeObject, VS2_TRAINING_SESSION_TIME);
                    // Some source counters are mapped to the element names used by the XML path,
                    // such as CompNum and VentNum, so the rest of the program can read either
                    // source under the same keys.
                    SetHardwareStatFromLinkboxData("CompNum", manikinLifetimeObject, VS2_LIFETIME_COMPRESSION_COUNTER);
                    SetHardwareStatFromLinkboxData("VentNum", manikinLifetimeObject, VS2_LIFETIME_VENTILATION_COUNTER);
                    SetHardwareStatFromLinkboxData("LifetimeCompNum", manikinLifetimeObject, VS2_LIFETIME_SESSION_COMPRESSION_COUNTER);
                    SetHardwareStatFromLinkboxData("LifetimeVentNum", manikinLifetimeObject, VS2_LIFETIME_SESSION_VENTILATION_COUNTER);
                    SetHardwareStatFromLinkboxData("OnTimePwr", manikinLifetimeObject, VS2_LIFETIME_UPTIME);
                }
            }
        }

        /// <summary>
        /// Copies one JSON field into Values under the given key. A missing field or a non-scalar
        /// token (object or array) is skipped silently. A value that cannot convert to double
        /// throws inside Value&lt;double&gt;(), which is logged, and the key stays unset.
        /// </summary>
        private void SetHardwareStatFromLinkboxData(string key, JObject jsonObject, string parameterName)
        {
            try
            {
                JToken jsonToken = null;
                if (jsonObject.TryGetValue(parameterName, out jsonToken))
                {
                    JValue jsonValue = jsonToken as JValue;
                    if (jsonValue != null)
                    {
                        this.currentHardwareStatistics.Values[key] = jsonValue.Value<double>();
                    }
                }
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().addDataToLocalLog("Error setting hardware data from manikin lifetime: " + ex);
            }

        }

        /// <summary>
        /// Blocks the calling thread for up to 10 s until the received event is set. It returns
        /// false on timeout, and true at once if a reply arrived since the last RequestStatistics
        /// reset.
        /// </summary>
        public bool WaitForPendingData()
        {
            ClientWarningManager.get().addDataToLocalLog("Waiting for pending hardware stats");
            bool result = hardwareStatisticsReceivedEvent.WaitOne(TimeSpan.FromMilliseconds(hardwareStatsCollectionTimeoutMs));
            ClientWarningManager.get().addDataToLocalLog("Pending hardware stats returned: " + result);
            return result;
        }
    }
}
