/*
 * Hosts the airway and breathing WPF view in a pane and links it to the shared AirwayService. The
 * view, its manikin control and its slider controls are built together the first time any of the
 * three lazy properties or SetupParameters needs them. Building subscribes manikin and slider
 * events to the service, and service events back to the pane and the sliders. Preset changes from
 * the service are remembered, so UpdateGUIFromCapabilities can reapply the last one after
 * refreshing the controls for the session's manikin type. Sound events from the manikin are
 * forwarded through the pane's own SoundEvent.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using SimulatorService;
using ZalrevelUtil;
using ZalrevelUserControls.Airway;
using System;
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.Airway;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using NetClientLib;

namespace InstructorApplication
{
    internal class AirwayBreathingPane : PaneBase, IParameterContainer, IOptionalFeatures, IPaneContent
    {
        private AirwayManikin manikin;
        private SlidersAndControls sliderControls;
        private AirwayBreathing airwayBreathingControl;
        private object content;
        /// <summary>
        /// Reading this builds every control when the manikin field is null; the setter only stores
        /// the value.
        /// </summary>
        private AirwayManikin Manikin
        {
            get
            {
                if (manikin == null)
                {
                    CreateUserControls();
                }
                return manikin;
            }
            set
            {
                manikin = value;
            }
        }
        private SlidersAndControls SliderControls
        {
            get
            {
                if (sliderControls == null)
                {
                    CreateUserControls();
                }
                return sliderControls;
            }
            set
            {
                sliderControls = value;
            }
        }
        private AirwayBreathing AirwayBreathingControl
        {
            get
            {
                if (airwayBreathingControl == null)
                {
                    CreateUserControls();
                }
                return airwayBreathingControl;
            }
            set
            {
                airwayBreathingControl = value;
            }
        }
        private bool _paused;
        public event Action<string> SoundEvent;
        public bool Paused
        {
            get
            {
                return _paused;
            }
            set
            {
                _paused = value;
            }
        }
        public object Content
        {
            get
            {
                return content;
            }
        }

        public AirwayBreathingPane()
        {
            this.ContentId = "AirwayBreathing";
        }
        /// <summary>
        /// The view is built first because the manikin and sliders are looked up by name inside it.
        /// Each call adds new subscriptions on the service, so callers check for null before
        /// calling it. Content stays null until this has run.
        /// </summary>
        private void CreateUserControls()
        {
            AirwayBreathingControl = new AirwayBreathing();
            // The cast expects an element named manikin of type AirwayManikin in the view; if
            // FindName finds none, the next line fails on null.
            Manikin = (AirwayManikin)AirwayBreathingControl.FindName("manikin");
            Manikin.IsInteractive = true;
            Manikin.SoundEvent += manikin_SoundEvent;
            SliderControls = (SlidersAndControls)AirwayBreathingControl.FindName("sliderControls");
            content = SetAutoResize(AirwayBreathingControl);
            // These four lines link the controls and the service both ways: airway issue and tube
            // checkbox changes go to the service, and preset and tongue fallback changes come
            // back.
            Manikin.AirwayIssueChange += SimulatorService.SimulatorServiceFactory.Instance.GetService<AirwayService>().ManikinAirwayIssueChange;
            SliderControls.InsertTubeCheckboxChange += SimulatorServiceFactory.Instance.GetService<AirwayService>().OnInsertTubeCheckboxChange;
            SimulatorServiceFactory.Instance.GetService<AirwayService>().presetChangedEvent += PresetChanged;
            SimulatorServiceFactory.Instance.GetService<AirwayService>().tongueFallbackChangedEvent += SliderControls.TongueFallbackChanged;

            // The helper wires the remaining manikin events to the same service in standard mode.
            AirwayManikinEventHelper.WireUpEvents(Manikin, SimulatorServiceFactory.Instance.GetService<AirwayService>(), AirwayManikinMode.Standard);
        }

        /// <summary>
        /// Passes the same string to the pane's subscribers and does nothing when there are none.
        /// </summary>
        private void manikin_SoundEvent(string obj)
        {
            if (SoundEvent != null)
                SoundEvent(obj);
        }

        public void ConnectionObtained(NetClientLib.INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        /// <summary>
        /// The controls, and with them the service subscriptions, must exist before the service
        /// sets up its parameters.
        /// </summary>
        public void SetupParameters()
        {
            if (airwayBreathingControl == null)
            {
                CreateUserControls();
            }

            var service = SimulatorServiceFactory.Instance.GetService<AirwayService>();
            service.SetupParameters();
        }

        /// <summary>
        /// Only the flag is stored; the controls themselves are not changed.
        /// </summary>
        public void SetPaused(bool paused)
        {
            this.Paused = paused;
        }

        public void PrepareToClose()
        {

        }

        /// <summary>
        /// The preset is stored before the sliders get it, so a later capability refresh can replay
        /// it.
        /// </summary>
        private void PresetChanged(AirwayService.AirwayPresetEnum val)
        {
            lastAirwayPreset = val;
            SliderControls.selectAirwayPreset(val);
        }

        /// <summary>
        /// Holds the enum's default value until the service first reports a preset.
        /// </summary>
        protected AirwayService.AirwayPresetEnum lastAirwayPreset;

        /// <summary>
        /// Refreshes the sliders and manikin for the current session's manikin type, then reapplies
        /// the last remembered preset to the sliders.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            ManikinNameEnum manikinType = SessionManager.get().ManikinType;

            SliderControls.UpdateGUIFromCapabilities(manikinType);
            Manikin.UpdateGUIFromCapabilities(manikinType);
            PresetChanged(lastAirwayPreset);
        }

        /// <summary>
        /// Feature changes refresh the same two controls but do not replay the preset.
        /// </summary>
        public void UpdateGUIDueToFeatureChange()
        {
            var manikinType = SessionManager.get().ManikinType;

            SliderControls.UpdateGUIDueToFeatureChange(manikinType);
            Manikin.UpdateGUIDueToFeatureChange(manikinType);
        }
    }
}
