// Stand-in for the manikin capability library's enums (outside code that can't be had): only the
// members the callers name.
namespace Zalrevel.ManikinCapabilitiesLib.Enumerations
{
    public enum ManikinNameEnum { ARIELHR, SKILLREPORTERHR, MR2HR, MR3CA }

    /// <summary>notDefined asks about any platform.</summary>
    public enum PlatformNameEnum { notDefined, Server }

    /// <summary>Optional simulator features a session's manikin may have.</summary>
    public enum SimulatorFeaturesEnum { PREGNANT_REPORTING }

    /// <summary>Session modes a pane is meant for; no caller names a member.</summary>
    public enum SessionModeEnum { }
}
