/*
 * Adapts an IPlugin to the pane interfaces, with title and content taken straight from the plugin.
 * The plugin's Create runs once, on the first SetupParameters call where it succeeds, while the
 * plugin's SetupParameters runs on every call. Any failure is logged, then the pane tries to mark
 * the plugin disabled and report the error, and finally shows a load-failure message box.
 * PrepareToClose forwards to the plugin and only logs errors.
 */
using System;
using PluginServicesProvider;
using NetClientLib;
using ZalrevelUserControlsPublic.Tools;
using System.Windows;

namespace InstructorApplication
{
    class PluginPane : PaneBase, IParameterContainer, IPaneContent
    {
        private bool created;
        private IPlugin plugin;

        /// <summary>
        /// Sets the base contentId field directly from the given name.
        /// </summary>
        public PluginPane(IPlugin plugin, string name)
        {
            this.plugin = plugin;
            contentId = name;
            created = false;
        }

        public string Title
        {
            get { return plugin.DisplayName; }
        }

        public object Content
        {
            get { return plugin.Content; }
        }

        #region IParameterContainer Members

        public void ConnectionObtained(INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            try
            {
                // created is set only after Create returns, so a Create that throws is tried again
                // on the next setup.
                if (!created)
                {
                    Log.Info("Create plugin " + ContentId);
                    this.plugin.Create();
                    created = true;
                }
                Log.Info("Setup parameters for plugin " + ContentId);
                this.plugin.SetupParameters();
            }
            catch (Exception ex)
            {
                Log.Info("Error initializing plugin");
                Log.Info(ex.ToString());

                // The message shows an empty name if reading DisplayName itself throws.
                String pluginName = "";
                try
                {
                    // Errors while naming, disabling or reporting are swallowed, so the message box
                    // is still shown.
                    pluginName = plugin.DisplayName;
                    PluginManager.AddDisabledPlugin(plugin);
                    NetDataLib.ClientWarningManager.get().reportException(ex);
                }
                catch
                {
                }
                MessageBox.Show(string.Format(Properties.Resources.Error_PluginLoadFailTextFormat, pluginName),
                    string.Format(Properties.Resources.Error_PluginLoadFailFormat, pluginName), MessageBoxButton.OK);
            }
        }

        public void SetPaused(bool paused)
        {
        }
        #endregion

        /// <summary>
        /// The setter replaces the plugin used by every later call, including Title and Content.
        /// </summary>
        public IPlugin Plugin
        {
            get
            {
                return plugin;
            }
            set
            {
                plugin = value;
            }
        }

        #region IParameterContainer Members


        /// <summary>
        /// Closing errors are logged and not rethrown, so closing goes on.
        /// </summary>
        public void PrepareToClose()
        {
            try
            {
                Log.Info("Prepare to close plugin " +  ContentId);
                this.plugin.PrepareToClose();
            }
            catch (Exception ex)
            {
                Log.Info(ex.ToString());
            }
        }

        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion
    }
}
