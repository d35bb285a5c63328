/*
 * Shows a single settings switch for checking in all express check-in items by default. Init
 * creates the view model and starts loading it without the caller waiting. The switch is two-way
 * bound to AutoCheckExpressCheckInLines, and every change of its state saves the view model.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class UserPreferencesPage : BasePage
    {
        UserPreferencesViewModel ViewModel => BindingContext as UserPreferencesViewModel;

        SwitchCell _autoCheckExpressCheckInCell;

        public UserPreferencesPage()
        {
            InitBase();
        }

        /// <summary>
        /// Being async void, Init returns before Load finishes, so the visual and binding steps can
        /// run against values that are not yet loaded.
        /// </summary>
        public override async void Init()
        {
            BindingContext = new UserPreferencesViewModel();
            await ViewModel.Load();
        }

        protected override void InitBindings()
        {
            _autoCheckExpressCheckInCell.SetBinding(SwitchCell.OnProperty, nameof(ViewModel.AutoCheckExpressCheckInLines));
        }

        protected override void InitVisual()
        {
            _autoCheckExpressCheckInCell = new SwitchCell
            {
                Text = "Check in all items by default"
            };

            // OnChanged fires whenever On changes, including changes pushed in by the binding, and
            // each one triggers Save.
            _autoCheckExpressCheckInCell.OnChanged += async (s, e) =>
            {
                await ViewModel.Save();
            };
            
            Content = new EStackLayout
            {
                Children =
                {
                    new TableView
                    {
                        Intent = TableIntent.Settings,
                        Root = new TableRoot
                        {
                            new TableSection("Express Check-In")
                            {
                                _autoCheckExpressCheckInCell
                            }
                        }
                    }
                }
            };
        }
    }
}
