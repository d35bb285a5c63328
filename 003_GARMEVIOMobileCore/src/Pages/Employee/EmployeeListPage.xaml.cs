/*
 * Event arguments that carry a Guid Id and a Name string.
 */
using System;

namespace GARMEVIO.Mobile.Core.Pages.Employee
{
    public class SelectedEmployeeEventArgs : EventArgs
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
