/*
 * Event arguments carrying an assignment's Id, Name, LocationType and InvKeyHash, each settable
 * after construction.
 */
using System;

namespace GARMEVIO.Mobile.Core.Pages.Transfer
{
	public class AssignmentModelEventArgs : EventArgs
	{
		public Guid Id { get; set; }

		public string Name { get; set; }

		public string LocationType { get; set; }

		public string InvKeyHash { get; set; }

		public AssignmentModelEventArgs() { }

	}
}
