namespace SimulatorService.Sound
{
    /// <summary>
    /// This defines the possible states of the player.
    /// </summary>
    public enum PlayerStatus
    {
        /// <summary>
        /// The player is stopped and needs to load a sound file before playing.
        /// </summary>
        Stop,
        /// <summary>
        /// The player is playing something.
        /// </summary>
        Play,
        /// <summary>
        /// The player is paused.
        /// </summary>
        Pause
    }
}
