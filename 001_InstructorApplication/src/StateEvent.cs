/*
 * Models one state item for binding: a translated name, an icon, set and unset event ids,
 * timestamps, and active, visible, excluded and fading flags, each raising change notifications.
 * Triggering the item publishes either its set or its unset event through the messenger, depending
 * on IsActive. StartFadeout runs two timers: the first marks the item as fading and the second
 * deactivates it, and each asks the parent to update. Icons are loaded from application resources
 * by name and state and cached in a dictionary shared by all instances. Initialize must supply the
 * parent before the timers fire; it also records the HideInactive value that ResetChanges
 * restores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;
using ZalrevelUserControlsPublic;
using ZalrevelUtil;
using Lleap.Ui.Base.Bases;
using Newtonsoft.Json.Linq;
using SapsCommonResources;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace InstructorApplication
{
    public class StateEvent : PropertyChangedBase
    {
        private bool isClone;
        private bool hideInactiveOriginal;
        private bool hideInactive;
        private bool onlyShowIfInScenario;

        private string image;
        private string id;
        private string translatedId;

        private DateTime timestampSet;
        private DateTime timestampUnset;
        private string displayName;
        private string specificId;
        private string setEvent;
        private string unsetEvent;
        private string details;
        private string val;
        private bool isFadingOut;
        private bool isNotFadingOut;

        private bool isExcluded;
        private bool isActive;
        private bool isNotActive;
        private bool isVisible;
        private DispatcherTimer fadeoutTimer;
        private DispatcherTimer fadeoutMiddleTimer;

        /// <summary>
        /// Icon cache keyed by full resource URI, shared by every instance and never cleared.
        /// </summary>
        private static Dictionary<string, BitmapImage> list = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// Excluded from XML serialization, like the timestamps, and set through Initialize.
        /// </summary>
        [XmlIgnore]
        public IStateEventParent Parent { get; private set; }


        /// <summary>
        /// Copies the configuration and state fields and keeps the same Parent, so a clone's
        /// fadeout still updates that parent. The clone starts with no timers of its own and is
        /// marked as a clone.
        /// </summary>
        public StateEvent Clone()
        {
            return new StateEvent
            {
                Parent = Parent,
                isClone = true,
                hideInactiveOriginal = hideInactiveOriginal,
                hideInactive = hideInactive,
                onlyShowIfInScenario = onlyShowIfInScenario,
                image = image,
                id = id,
                translatedId = translatedId,
                displayName = displayName,
                specificId = specificId,
                setEvent = setEvent,
                unsetEvent = unsetEvent,
                details = details,
                val = val,
                isActive = isActive,
                IsExcluded = IsExcluded,
                isFadingOut = isFadingOut,
                isVisible = isVisible,
                timestampSet = timestampSet,
                timestampUnset = timestampUnset
            };
        }

        public bool IsClone
        {
            get => isClone;
            set
            {
                if (isClone == value) return;
                isClone = value;
                NotifyPropertyChanged(() => IsClone);
            }
        }

        public bool HideInactive
        {
            get => hideInactive;
            set
            {
                if (hideInactive == value) return;
                hideInactive = value;
                NotifyPropertyChanged(() => HideInactive);
            }
        }

        public bool OnlyShowIfInScenario
        {
            get => onlyShowIfInScenario;
            set
            {
                if (onlyShowIfInScenario == value) return;
                onlyShowIfInScenario = value;
                NotifyPropertyChanged(() => OnlyShowIfInScenario);
            }
        }

        public string Image
        {
            get => image;
            set
            {
                if (image == value) return;
                image = value;
                NotifyPropertyChanged(() => Image);
                NotifyPropertyChanged(() => DisplayName);
                // The icons are read from Image, so they change with it.
                NotifyPropertyChanged(() => ImageStarting);
                NotifyPropertyChanged(() => ImageActive);
                NotifyPropertyChanged(() => ImageInactive);
            }
        }

        public string Id
        {
            get => id;
            set
            {
                if (id == value) return;
                // A non-null id is expected here, since StartsWith is called on it after the early
                // return.
                id = value;

                // Full "Zalrevel.Event" ids are translated as they are; short ids get a
                // "StateEvent_" prefix, e.g. "X" is looked up as "StateEvent_X".
                if (id.StartsWith("Zalrevel.Event"))
                {
                    translatedId = Translator.gettextTranslate(id, false);
                }
                else
                {
                    translatedId = Translator.gettextTranslate("StateEvent_" + id, false);
                }


                // Writes the field directly, replacing any DisplayName set earlier; the
                // notification follows below, and ResetChanges later returns to this translated
                // text.
                displayName = translatedId;
                NotifyPropertyChanged(() => Id);
                NotifyPropertyChanged(() => DisplayName);
            }
        }

        public void ResetChanges()
        {
            // Restores the value captured by Initialize, so calling this before Initialize resets
            // HideInactive to false.
            HideInactive = hideInactiveOriginal;
            DisplayName = translatedId;

            SpecificId = null;
            Details = null;
            // Clearing IsActive also stops any running fadeout timers.
            IsActive = false;
            IsExcluded = false;

            // A new DateTime equals DateTime.MinValue, so both timestamps go back to that value.
            TimeStampSet = new DateTime();
            TimeStampUnset = new DateTime();
        }

        public void Initialize(IStateEventParent parent)
        {
            // Must run after HideInactive has its configured value, because that value becomes the
            // one ResetChanges restores.
            hideInactiveOriginal = HideInactive;
            Parent = parent;
        }

        public void UpdateGUIFromCompatibility()
        {
            // Only items whose icon is "bp" or "bpauto" are switched; any other Image is left
            // alone.
            if (Image == "bp" || Image == "bpauto")
            {
                var session = ZalrevelUtil.SessionManager.get();
                var mcm = Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get();

                // If either of the two sensors is compatible with the current manikin type,
                // "bpauto" is chosen. Setting the same icon again raises no notifications because
                // of the equality check in Image.
                if (mcm.IsSensorCompatible("Zalrevel.Sensor.NIBP left side", PlatformNameEnum.notDefined, session.ManikinType) 
                    || mcm.IsSensorCompatible("Zalrevel.Sensor.NIBP right side", PlatformNameEnum.notDefined, session.ManikinType))
                {
                    Image = "bpauto";
                }
                else
                {
                    Image = "bp";
                }
            }
        }

        [XmlIgnore]
        public DateTime TimeStampSet
        {
            get => timestampSet;
            set
            {
                if (timestampSet == value) return;
                timestampSet = value;
                NotifyPropertyChanged(() => TimeStampSet);
            }
        }

        [XmlIgnore]
        public DateTime TimeStampUnset
        {
            get => timestampUnset;
            set
            {
                if (timestampUnset == value) return;
                timestampUnset = value;
                NotifyPropertyChanged(() => TimeStampUnset);
            }
        }

        public string DisplayName
        {
            get => displayName;
            set
            {
                if (displayName == value) return;
                displayName = value;
                NotifyPropertyChanged(() => DisplayName);
            }
        }

        public string SpecificId
        {
            get => specificId;
            set
            {
                if (specificId == value) return;
                specificId = value;
                NotifyPropertyChanged(() => SpecificId);
            }
        }

        public string SetEvent
        {
            get => setEvent;
            set
            {
                if (setEvent == value) return;
                setEvent = value;
                NotifyPropertyChanged(() => SetEvent);
            }
        }

        public string UnsetEvent
        {
            get => unsetEvent;
            set
            {
                if (unsetEvent == value) return;
                unsetEvent = value;
                NotifyPropertyChanged(() => UnsetEvent);
            }
        }

        public string Details
        {
            get => details;
            set
            {
                if (details == value) return;
                details = value;
                NotifyPropertyChanged(() => Details);
            }
        }

        public string Value
        {
            get => val;
            set
            {
                if (val == value) return;
                val = value;
                NotifyPropertyChanged(() => Value);
            }
        }

        private enum ImageState
        {
            Starting,
            Active,
            Inactive
        }

        private static BitmapImage LoadImage(string iconName, ImageState imageState)
        {
            string cacheKey = null;
            try
            {
                 cacheKey = "pack://application:,,,/Resources/Images/state_" + iconName + "_" + imageState.ToString().ToLowerInvariant() + ".png";

                BitmapImage value;
                if (list.TryGetValue(cacheKey, out value))
                    return value;

                value = new BitmapImage();
                value.BeginInit();
                value.UriSource = new Uri(cacheKey, UriKind.Absolute);
                value.EndInit();
                // Only successful loads are cached, so a failing name is retried and logged again
                // on every read.
                list.Add(cacheKey, value);

                return value;
            }
            catch (Exception ex)
            {
                ZalrevelUserControlsPublic.Tools.Log.Error(ex, $"Unable to load image named: {cacheKey}");

                // Images are protected by template-selection logic and the value-convertor for template selection
                // So if we end up here an image is defined but there's no source for it; we want to know that, and
                // we want to avoid crashing on it!
                return null;
            }
        }

        /// <summary>
        /// Recomputed on each read; repeat reads return the cached bitmap from the shared
        /// dictionary.
        /// </summary>
        public BitmapImage ImageStarting { get => LoadImage(image, ImageState.Starting); }
        public BitmapImage ImageActive { get => LoadImage(image, ImageState.Active); }
        public BitmapImage ImageInactive { get => LoadImage(image, ImageState.Inactive); }

        public bool IsFadingOut
        {
            get => isFadingOut;
            set
            {
                // There is no equality check, so every assignment raises both notifications even
                // when the value is unchanged.
                isFadingOut = value;
                isNotFadingOut = !value;
                NotifyPropertyChanged(() => IsFadingOut);
                NotifyPropertyChanged(() => IsNotFadingOut);
            }
        }
        /// <summary>
        /// Computed from isFadingOut on each read, so it always mirrors IsFadingOut.
        /// </summary>
        public bool IsNotFadingOut => !isFadingOut;

        public bool IsExcluded
        {
            get => isExcluded;
            set
            {
                if (isExcluded == value) return;
                isExcluded = value;
                NotifyPropertyChanged(() => IsExcluded);
                // An excluded event is not visible, so IsVisible changes with it.
                NotifyPropertyChanged(() => IsVisible);
            }
        }
        public bool IsActive
        {
            get => isActive;
            set
            {
                if (isActive == value) return;
                isActive = value;
                isNotActive = !value;
                // Any change of IsActive ends the fading look. Going inactive also stops both
                // timers, so a later StartFadeout starts a fresh countdown.
                IsFadingOut = false;

                if (!isActive) StopFadeout();
                NotifyPropertyChanged(() => IsActive);
                NotifyPropertyChanged(() => IsNotActive);
            }
        }
        public bool IsNotActive => !isActive;
        public bool IsVisible
        {
            // Counts as visible only when the visible flag is set and the item is not excluded;
            // the setter compares only the raw flag.
            get => isVisible && !isExcluded;
            set
            {
                if (isVisible == value) return;
                isVisible = value;
                NotifyPropertyChanged(() => IsVisible);
            }
        }

        /// <summary>
        /// Asks for the item's set event, or for its unset event while it is active.
        /// </summary>
        private void Trigger()
        {
            // Example: while active, the published event carries UnsetEvent with IsUnsetEvent
            // true; otherwise it carries SetEvent with IsUnsetEvent left at its default.
            if (IsActive)
                Messenger.Publish(new TriggerEvent { EventId = UnsetEvent, IsUnsetEvent = true });
            else
                Messenger.Publish(new TriggerEvent { EventId = SetEvent });
        }

        public ICommand TriggerCommand
        {
            get
            {
                // A new command object is built on every read of this property.
                return new RelayCommand(
                    o =>
                    {

                        Trigger();
                    }, null);
            }
        }

        /// <summary>
        /// Only stops the timers; IsFadingOut and IsActive keep their values.
        /// </summary>
        public void StopFadeout()
        {
            if (fadeoutTimer != null)
            {
                fadeoutTimer.Stop();
            }

            if (fadeoutMiddleTimer != null)
            {
                fadeoutMiddleTimer.Stop();
            }
        }
        public void StartFadeout()
        {
            if (fadeoutTimer == null)
            {
                fadeoutTimer = new DispatcherTimer(DispatcherPriority.Render);
                // With the default FadeOutStartTime of 4 seconds, the item starts fading 4 seconds
                // after StartFadeout and is deactivated 8 seconds after it.
                fadeoutTimer.Interval = TimeSpan.FromSeconds(8);
                fadeoutTimer.Tick += TickFadeout;
            }

            if (fadeoutMiddleTimer == null)
            {
                fadeoutMiddleTimer = new DispatcherTimer(DispatcherPriority.Render);
                // FadeOutStartTime is read only when this timer is first created; later changes to
                // the field do not affect it.
                fadeoutMiddleTimer.Interval = TimeSpan.FromSeconds(FadeOutStartTime);
                fadeoutMiddleTimer.Tick += TickMiddleFadeout;
            }


            // A timer that is already running is left alone, so calling StartFadeout again does
            // not restart the countdown.
            if (!fadeoutTimer.IsEnabled)
                fadeoutTimer.Start();

            if (!fadeoutMiddleTimer.IsEnabled)
                fadeoutMiddleTimer.Start();


        }

        /// <summary>
        /// Seconds from StartFadeout until the item is marked as fading.
        /// </summary>
        public double FadeOutStartTime = 4.0;
        private void TickMiddleFadeout(object sender, EventArgs e)
        {
            // The timer is stopped at its first tick, so the fading step happens once per start.
            fadeoutMiddleTimer.Stop();
            IsFadingOut = true;
            // Parent must be set by Initialize before this tick, because it is called without a
            // null check.
            Parent.Update(false);
        }

        private void TickFadeout(object sender, EventArgs e)
        {
            Profiler.Report("StateFadeout");
            fadeoutTimer.Stop();

            // Deactivating through the property also stops the middle timer and clears IsFadingOut
            // before the parent is asked to update.
            IsActive = false;
            Parent.Update(false);
        }

      
    }
}
