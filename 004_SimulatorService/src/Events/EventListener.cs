namespace SimulatorService.Events
{

    /// <summary>
    /// An event listener callback delegate    
    /// </summary> 
    public delegate void EventListener();

	/// <summary>
	/// An event listener callback delegate    
	/// </summary> 
	public delegate void EventListener<in T>(T arg);

    /// <summary>
    /// An event listener callback delegate
    /// </summary>
    public delegate void EventListener<in TA, in TB>(TA a, TB b);

    /// <summary>
    /// An event listener callback delegate    
    /// </summary> 
    public delegate void EventListener<in TA, in TB, in TC>(TA a, TB b, TC c);
}
