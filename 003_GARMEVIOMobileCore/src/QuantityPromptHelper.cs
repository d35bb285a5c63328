/*
 * Asks the user for a whole-number quantity with a numeric prompt built by
 * UserDialogsConfigFactory.QuantityConfig. It keeps prompting until the entry parses and lies in
 * range, or until the user cancels. Each rejected entry shows an alert on the given page, or on
 * the application's main page when none is given, and then prompts again. The result records
 * whether OK was accepted and holds the parsed value, which stays 0 on cancel.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core
{
    public class QuantityPromptResult
    {
        public bool OkPressed { get; set; }

        public int Value { get; set; }
    }

    public static class QuantityPromptHelper
    {
        /// <summary>
        /// minValue and maxValue are both inclusive bounds.
        /// </summary>
        public static async Task<QuantityPromptResult> GetQuantity(Page page = null, int initialValue = 1, int minValue = 0, int maxValue = AppInfo.MaximumQuantity, string message = null, string itemNumber = null, string description = null)
        {
            page = page ?? Application.Current.MainPage;
            var done = false;
            var output = new QuantityPromptResult()
            {
                OkPressed = false,
                Value = 0
            };

            while (!done)
            {
                // The initial value is only shown as a placeholder, not as text, so an empty entry
                // is filled in with it below.
                var initialValueString = initialValue.ToString();
                await Task.Yield();
                PromptResult result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.QuantityConfig(placeholder: initialValueString, message: message, itemNumber: itemNumber, description: description)).ConfigureAwait(true);

                if (result.Ok)
                {
                    // A blank entry takes initialValue, so with the default of 1 an empty OK
                    // yields 1. Text such as "abc", or a number outside minValue..maxValue, leads
                    // to the alert and then another prompt.
                    if (Int32.TryParse(string.IsNullOrWhiteSpace(result.Text) ? initialValueString : result.Text, out int quantityEntered) && quantityEntered >= minValue && quantityEntered <= maxValue)
                    {
                        output.OkPressed = true;
                        output.Value = quantityEntered;
                        done = true;
                    }
                    else
                    {
                        await AlertBadQuantity(page);
                    }
                }
                else
                {
                    done = true;
                }
            }

            return output;
        }

        private static Task AlertBadQuantity(Page page)
        {
            return page.DisplayAlert("Invalid Entry", "Please enter a valid number.", "OK");
        }
    }
}
