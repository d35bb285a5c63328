using System;

namespace GARMEVIO.Mobile.Core.Helpers
{
    public static class ElementExtensions
    {
        /// <summary>
        /// Runs action on element and returns the element, so a view built in an initializer can
        /// be bound in place: new ELabel { ... }.Do(c => c.SetBinding(...)).
        /// </summary>
        public static T Do<T>(this T element, Action<T> action)
        {
            action(element);
            return element;
        }
    }
}
