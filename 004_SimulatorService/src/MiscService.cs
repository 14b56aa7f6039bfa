/*
 * Exposes two boolean body findings, a full fontanelle and an enlarged liver, as properties read
 * live from the simulator parameter store, with setters and change events. Initialize subscribes
 * once, guarded by a flag. The Refresh methods and TriggerEventsWithInitialState call the same
 * handlers directly to re-raise the current values on demand. Unlike ConvulsionService, the
 * getters read the store even before Initialize.
 */
using System;
using SimulatorApi;
using SimulatorService.Events;

namespace SimulatorService
{
    // Miscellaneous simulator features.
    public class MiscService
    {
        public bool FontanelleIsFull => _params.ReadBool(ParameterName.FontanelleIsFull);
        public bool EnlargedLiver => _params.ReadBool(ParameterName.EnlargedLiver);

        public event EventListener<bool> FontanelleChanged;
        public event EventListener<bool> EnlargedLiverChanged;

        private readonly ISimulatorParameters _params;
        private bool _isInitialized;

        public MiscService()
        {
            this._params = SimulatorApi.SimulatorApi.Parameters;
        }

        /// <summary>
        /// Stores the argument as given, with no fallback when it is null.
        /// </summary>
        public MiscService(ISimulatorParameters parameters)
        {
            this._params = parameters;
        }

        public void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;
            Subscribe();
        }

        private void Subscribe()
        {
            _params.Subscribe(ParameterName.FontanelleIsFull, OnFontanelleChanged);
            _params.Subscribe(ParameterName.EnlargedLiver, OnEnlargedLiverChanged);
        }

        /// <summary>
        /// Only writes to the store; FontanelleChanged follows only through the subscription made
        /// in Initialize.
        /// </summary>
        public void SetFontanelleIsFull(bool isFull)
        {
            _params.Write(ParameterName.FontanelleIsFull, isFull);
        }

        public void SetEnlargedLiver(bool isEnlarged)
        {
            _params.Write(ParameterName.EnlargedLiver, isEnlarged);
        }

        public void TriggerEventsWithInitialState()
        {
            // Passes this service as the sender, which the handlers ignore before re-reading the
            // store.
            OnFontanelleChanged(this, EventArgs.Empty);
            OnEnlargedLiverChanged(this, EventArgs.Empty);
        }

        public void RefreshFontanelle()
        {
            OnFontanelleChanged(this, EventArgs.Empty);
        }

        public void RefreshEnlargedLiver()
        {
            OnEnlargedLiverChanged(this, EventArgs.Empty);
        }

        private void OnFontanelleChanged(object sender, EventArgs e)
        {
            FontanelleChanged?.Invoke(FontanelleIsFull);
        }

        private void OnEnlargedLiverChanged(object sender, EventArgs e)
        {
            EnlargedLiverChanged?.Invoke(EnlargedLiver);
        }
    }
}
