// Stand-in for the user-control library's PredictionTrendChangeAnalyzer (ZalrevelUserControls): watches
// the simulator's vital trends (heart rate, respiration rate) while analyzing and asks for attention
// when one of them turns, i.e. a rise follows a fall or a fall follows a rise.
using System;
using System.Collections.Generic;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetParamLibCS;
using ZalrevelUserControlsWPF;
using ZalrevelUtil;

namespace ZalrevelUserControls
{
    public class PredictionTrendChangeAnalyzer
    {
        private static PredictionTrendChangeAnalyzer instance;
        private static readonly string[] TrendParameterNames = { "heartRate", "respRate" };

        private readonly Dictionary<string, double> lastValues = new Dictionary<string, double>();
        private readonly Dictionary<string, int> lastDirections = new Dictionary<string, int>();
        private readonly Dictionary<string, ParameterVariableDouble> trendParameters = new Dictionary<string, ParameterVariableDouble>();
        private bool analyzing;

        public event EventHandler<NeedAttentionArgs> NeedAttention;

        /// <summary>The one analyzer; the stand-in needs nothing of the event hub service.</summary>
        public static PredictionTrendChangeAnalyzer get(LleapEventHubHandlerService eventHubHandlerService)
        {
            return instance ?? (instance = new PredictionTrendChangeAnalyzer());
        }

        /// <summary>Mirrors the trend parameters; later calls keep the mirrors made by the first.</summary>
        public void Setup()
        {
            if (trendParameters.Count > 0)
                return;
            var listName = SessionManager.GetApplicationParameterListName("CL");
            foreach (var name in TrendParameterNames)
            {
                var parameter = ParameterMaker.sGet().createServerMirrorParameter(listName, name, ParameterType.VARIABLE) as ParameterVariableDouble;
                if (parameter == null)
                    continue;
                trendParameters[name] = parameter;
                parameter.AddValueListener((sender, e) => TrendValueChanged(name, parameter.paramValue));
            }
        }

        /// <summary>Starts from the current values, so only turns from now on ask for attention.</summary>
        public void StartAnalyzing()
        {
            lock (lastValues)
            {
                lastValues.Clear();
                lastDirections.Clear();
                foreach (var trend in trendParameters)
                    lastValues[trend.Key] = trend.Value.paramValue;
                analyzing = true;
            }
        }

        public void StopAnalyzing()
        {
            analyzing = false;
        }

        private void TrendValueChanged(string name, double value)
        {
            bool turned;
            lock (lastValues)
            {
                if (!analyzing || !lastValues.TryGetValue(name, out var last) || value == last)
                    return;
                lastValues[name] = value;
                int direction = Math.Sign(value - last);
                turned = lastDirections.TryGetValue(name, out var lastDirection) && lastDirection != direction;
                lastDirections[name] = direction;
            }
            if (turned)
                NeedAttention?.Invoke(this, new NeedAttentionArgs());
        }
    }
}
