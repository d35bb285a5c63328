using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Behaviors
{
    /// <summary>
    /// Bindable behavior.
    /// </summary>
    public class BindableBehavior<T> : Behavior<T> where T : BindableObject
    {
        private T associatedObject;
        /// <summary>
        /// Gets the associated object.
        /// </summary>
        /// <value>The associated object.</value>
        public T AssociatedObject
        {
            get
            {
                return associatedObject;
            }
            private set
            {
                if (Equals(associatedObject, value))
                {
                    return;
                }

                associatedObject = value;
                OnPropertyChanged(nameof(AssociatedObject));
            }
        }

        /// <summary>
        /// Ons the attached to.
        /// </summary>
        /// <param name="visualElement">Visual element.</param>
        protected override void OnAttachedTo(T visualElement)
        {
            base.OnAttachedTo(visualElement);
            // The element is kept so the change callback below can read its current context.
            AssociatedObject = visualElement;

            // An element with no context yet leaves the behaviour's own context alone. A later
            // context arrives through the event.
            if (visualElement.BindingContext != null)
            {
                BindingContext = visualElement.BindingContext;
            }

            // This subscription ties the element to this behaviour until detaching removes the
            // handler.
            visualElement.BindingContextChanged += OnBindingContextChanged;
        }

        /// <summary>
        /// Ons the detaching from.
        /// </summary>
        /// <param name="view">View.</param>
        protected override void OnDetachingFrom(T view)
        {
            view.BindingContextChanged -= OnBindingContextChanged;
        }

        /// <summary>
        /// Ons the binding context changed.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Copies the element's context to the behaviour. Assigning an identical value raises
            // no new change, so this does not recurse.
            BindingContext = AssociatedObject.BindingContext;
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }
    }
}
