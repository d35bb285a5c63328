namespace GARMEVIO.Mobile.Core
{
	/// <summary>
	/// Three auto-advance search modes; None is zero, so an unset value means None.
	/// </summary>
	public enum AutoAdvanceSearchMode
	{
		None = 0,
		Move = 1,
		Details = 2
	}
}
