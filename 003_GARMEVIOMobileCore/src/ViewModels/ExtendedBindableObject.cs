using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GARMEVIO.Mobile.Core.ComponentModel;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// BindableObject with the property-change helpers the view models and cell models use.
    /// </summary>
    public abstract class ExtendedBindableObject : BindableObject
    {
        /// <summary>
        /// Raises PropertyChanged for the property named by the expression, e.g. () => Title.
        /// </summary>
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(PropertySupport.ExtractPropertyName(property));
        }

        public void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Stores value and raises PropertyChanged; returns false and raises nothing when the
        /// value is unchanged.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
            {
                return false;
            }

            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
