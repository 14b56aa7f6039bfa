/*
 * Base for docking panes that holds title, content id, selection, activity, visibility, GUI-lock
 * and attention state, raising change notifications for the UI. The content id sets the title
 * through a resource lookup, and UpdateTitle can later replace that title depending on which
 * responses the current manikin supports. Restriction tables filled by RestrictManikin and
 * RestrictFeature decide in IsManikinSupported whether a pane applies to a manikin. Attention is
 * set by NeedAttentionEventHandler and cleared when the pane becomes selected or active, unless
 * the last request asked to keep it.
 */
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.Controls;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;
using Lleap.Ui.Base.Bases;



using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;

namespace InstructorApplication
{
    internal class PaneBase : PropertyChangedBase
    {

        /// <summary>
        /// Allow and Deny decide outright, while AllowIfFeature defers to the feature restriction
        /// table.
        /// </summary>
        public enum ManikinRestrictionType
        {
            Allow,
            AllowIfFeature,
            Deny
        };

        public PaneBase()
        {
        }

        /// <summary>
        /// When true, UpdateTitle uses the plain circulation title whenever the pupil and pulse
        /// responses are all unsupported.
        /// </summary>
        protected virtual bool UseNewBleedingView => false;

        public void AllowNotRestrictedManikins(bool allow)
        {
            allowNotRestrictedManikins = allow;
        }

        public void RestrictManikin(ManikinNameEnum manikinType, ManikinRestrictionType allow)
        {
            // Dictionary.Add throws if the same manikin is restricted twice.
            this.restrictions.Add(manikinType, allow);
        }

        public void RestrictFeature(SimulatorFeaturesEnum feature, bool allow)
        {
            // Each feature maps to whether it must be present (true) or absent (false); adding a
            // feature twice throws.
            this.featureRestrictions.Add(feature, allow);
        }

        protected void UpdateTitle()
        {
            // The title changes only when left pupil size, carotid pulse and radial pulse are all
            // unsupported. The inner test reads as (all five motion and bleeding responses
            // unsupported) || UseNewBleedingView, because && binds tighter than ||.
            if (!IsParameterSupported(AllResponsesEnum.LEFTPUPIL_SIZE) && !IsParameterSupported(AllResponsesEnum.CAROTID_PULSE) &&!IsParameterSupported(AllResponsesEnum.RADIAL_PULSE))
            {
                Title = Properties.Resources.PaneName_CirculationMotion;
                if (!IsParameterSupported(AllResponsesEnum.MOTION_RESPONSE) && !IsParameterSupported(AllResponsesEnum.CHEST_COMPRESSION) && !IsParameterSupported(AllResponsesEnum.BLEED_RATE) && !IsParameterSupported(AllResponsesEnum.BLEED_SEVERITY) && !IsParameterSupported(AllResponsesEnum.BLEEDVESSEL) || UseNewBleedingView)
                {
                    Title = Properties.Resources.PaneName_Circulation;
                }
            }
            
        }

        protected static bool IsParameterSupported(AllResponsesEnum responseId)
        {
            // Checks the response against the manikin type of the current session.
            return Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().HasFeature(responseId, ZalrevelUtil.SessionManager.get().ManikinType);
        }

        private readonly Dictionary<ManikinNameEnum, ManikinRestrictionType> restrictions = new Dictionary<ManikinNameEnum, ManikinRestrictionType>();
        private readonly Dictionary<SimulatorFeaturesEnum, bool> featureRestrictions = new Dictionary<SimulatorFeaturesEnum, bool>();
        /// <summary>
        /// Manikins with no entry in restrictions are supported while this is true, which is the
        /// default.
        /// </summary>
        private bool allowNotRestrictedManikins = true;

        public virtual bool IsManikinSupported(ManikinNameEnum manikinType, List<SimulatorFeaturesEnum> features)
        {
            if (restrictions.TryGetValue(manikinType, out var restriction))
            {
                switch (restriction)
                {
                    case ManikinRestrictionType.AllowIfFeature:
                        // Succeeds on the first feature whose presence matches its flag; for
                        // example, {X: false} with features lacking X returns true. An empty
                        // feature table returns false.
                        foreach (var feature in this.featureRestrictions)
                        {
                            if (features.Contains(feature.Key) == feature.Value)
                                return true;
                        }
                        return false;
                    case ManikinRestrictionType.Allow:
                        return true;
                    case ManikinRestrictionType.Deny:
                        return false;
                }
                // Reached only for a value outside the three enum members.
                return false;
            }
            return allowNotRestrictedManikins;
        }

        public SessionModeEnum Supported { get; set; }

        private string title;
        public string Title
        {
            get => this.title;
            set
            {
                this.title = value;
                // Unlike ContentId, this setter raises a notification even when the value is
                // unchanged.
                NotifyPropertyChanged(() => this.Title);
            }
        }

        public ImageSource IconSource { get; protected set; }

        protected string contentId;
        public string ContentId
        {
            get
            {
                return this.contentId;
            }
            set
            {
                if (this.contentId != value)
                {
                    this.contentId = value;
                    var key = "PaneName_" + this.contentId;
                    // Writes the field rather than the property and raises both notifications
                    // below; for example, "EventsView" looks up "PaneName_EventsView". A missing
                    // resource throws ApplicationException, so every content id needs a
                    // translation.
                    title = Properties.Resources.ResourceManager.GetString(key);
                    if (title == null)
                        throw new ApplicationException("Unable to find translation for " + key);
                    NotifyPropertyChanged(() => this.ContentId);
                    NotifyPropertyChanged(() => this.Title);
                }
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (this.isSelected != value)
                {
                    // Selecting the pane clears attention unless the last attention request set
                    // SetPropertyEvenIfSelected; IsActive follows the same rule.
                    if (value && this.NeedAttention && !this.needAttentionDontClear)
                        this.NeedAttention = false;
                    this.isSelected = value;
                    NotifyPropertyChanged(() => this.IsSelected);
                }
            }
        }

        private bool isActive;
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                if (this.isActive != value)
                {
                    if (value && this.NeedAttention && !this.needAttentionDontClear)
                        this.NeedAttention = false;
                    this.isActive = value;
                    NotifyPropertyChanged(() => this.IsActive);
                }
            }
        }

        public virtual void UpdateGUILock()
        {
            // Copies the application-wide lock; overriding panes can replace this.
            this.IsGUILocked = Global.MainWindowLib.IsGUILocked;
        }

        bool _isGUILocked = false;        //<--- default is false!

        public bool IsGUILocked
        {
            get
            {
                return this._isGUILocked;
            }
            set
            {
                _isGUILocked = value;
                NotifyPropertyChanged(() => this.IsGUILocked);
            }
        }

        private bool isVisible;

        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }
            set
            {
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    NotifyPropertyChanged(() => this.IsVisible);
                    // Runs after the field and notification update, and only on a real change.
                    VisibilityChanged(IsVisible);
                }
            }
        }

        protected virtual void VisibilityChanged(bool isVisible)
        {
        }

        private bool needAttention;
        /// <summary>
        /// Taken from the most recent attention request; while it is true, selecting or activating
        /// the pane leaves attention on.
        /// </summary>
        private bool needAttentionDontClear;

        public bool NeedAttention
        {
            get
            {
                return this.needAttention;
            }
            set
            {
                if (this.needAttention != value)
                {
                    this.needAttention = value;
                    NotifyPropertyChanged(() => this.NeedAttention);
                }
            }
        }

        public void NeedAttentionEventHandler(Object sender, NeedAttentionArgs e)
        {
            // A clear request wins; otherwise attention is raised only if the pane is not
            // selected, unless the request asks to set it regardless.
            if (e.ClearAttention)
                this.NeedAttention = false;
            else if (!this.IsSelected || e.SetPropertyEvenIfSelected)
                this.NeedAttention = true;
            // Recorded on every request, clears included, so a later ordinary request lets
            // selection clear attention again.
            this.needAttentionDontClear = e.SetPropertyEvenIfSelected;
        }

        protected ZalrevelUserControlsWPF.Controls.SizeConstraintsAlerter SetAutoResize(Object content)
        {
            // The wrapper calls MainViewModel.GrowComponent with this pane and the content's size
            // when its size constraints alert.
            return new ZalrevelUserControlsWPF.Controls.SizeConstraintsAlerter(content, (containerSize, contentSize) => MainViewModel.GrowComponent(this, contentSize));
        }
    }
}
