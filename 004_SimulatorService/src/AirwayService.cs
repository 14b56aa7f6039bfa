using System;
using SimulatorApi;
using SimulatorService.Events;

namespace SimulatorService
{
    /// <summary>
    /// Writes the airway pane's issues and tube checkbox to the airway parameters and reports preset
    /// and tongue fallback changes from the server.
    /// </summary>
    public class AirwayService
    {
        /// <summary>
        /// The preset number as the server holds it in SAPSPresetSelection.
        /// </summary>
        public enum AirwayPresetEnum
        {
        }

        private readonly ISimulatorParameters _params;
        private bool _isInitialized;

        public event EventListener<AirwayPresetEnum> presetChangedEvent;
        public event EventListener<bool> tongueFallbackChangedEvent;

        public AirwayService()
        {
            _params = SimulatorApi.SimulatorApi.Parameters;
        }

        public AirwayService(ISimulatorParameters parameters)
        {
            _params = parameters;
        }

        /// <summary>
        /// Subscribes to the preset selection and tongue fallback once; later calls do nothing.
        /// </summary>
        public void SetupParameters()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;
            _params.Subscribe(ParameterName.SAPSPresetSelection, OnPresetChanged);
            _params.Subscribe(ParameterName.TongueFallback, OnTongueFallbackChanged);
        }

        public void ManikinAirwayIssueChange(AirwayIssueArgs args)
        {
            _params.Write(ParameterName.AirwayPneumothoraxLeftVer2, args.pneumoLeft);
            _params.Write(ParameterName.AirwayPneumothoraxRightVer2, args.pneumoRight);
            _params.Write(ParameterName.AirwayLaryngospasmPercent, args.laryngospasm);
            _params.Write(ParameterName.AirwayPharyngealObstruction, args.pharyngeal);
            _params.Write(ParameterName.AirwayTongueEdemaPercent, args.tongueEdema);
            _params.Write(ParameterName.AirwayDecreasedCervicalMotion, args.cervical);
            _params.Write(ParameterName.AirwayTrismus, args.trismus);
            _params.Write(ParameterName.AirwayFBAO, args.fbao);
            _params.Write(ParameterName.AirFlowBlocked, args.airflowBlocked);
            _params.Write(ParameterName.AirwayTracheostomaOpeningPercent, args.stoma);
        }

        /// <summary>
        /// An inserted (gastric) tube decompresses the stomach.
        /// </summary>
        public void OnInsertTubeCheckboxChange(bool isChecked)
        {
            _params.Write(ParameterName.AirwayStomachDecompression, isChecked);
        }

        private void OnPresetChanged(object sender, EventArgs args)
        {
            presetChangedEvent?.Invoke((AirwayPresetEnum)_params.ReadInt(ParameterName.SAPSPresetSelection));
        }

        private void OnTongueFallbackChanged(object sender, EventArgs args)
        {
            tongueFallbackChangedEvent?.Invoke(_params.ReadBool(ParameterName.TongueFallback));
        }
    }
}
