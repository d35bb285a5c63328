namespace GARMEVIO.Mobile.Core.Interfaces;

using System;

/// <summary>
/// Raises events as the on-screen keyboard shows or hides and reports its height.
/// </summary>
public interface IKeyboardService
{
	event EventHandler KeyboardIsShown;
	event EventHandler KeyboardIsHidden;
	double GetkeyboardHeight();
}
