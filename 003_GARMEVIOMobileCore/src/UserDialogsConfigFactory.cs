/*
 * Builds the Acr.UserDialogs PromptConfig objects behind the app's input prompts. Each public
 * method fixes a message and hands off to one of four private builders. Text and alphanumeric
 * prompts use the Email input type, number prompts use Number and decimal prompts use
 * DecimalNumber. Every builder makes the prompt cancellable with an OK button. Two private
 * extension methods then override the starting text or placeholder, but only when a non-null value
 * is given. The decimal builder also hooks OnTextChanged to reformat entries that fail its
 * pattern.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Acr.UserDialogs;

namespace GARMEVIO.Mobile.Core
{
    public static class UserDialogsConfigFactory
    {
        #region PromptConfig Setter Methods
        /// <summary>
        /// Applies text only when it is non-null. The public methods call this after a builder, so
        /// a supplied text replaces the Text taken from defaultValue, and an empty string still
        /// counts as supplied.
        /// </summary>
        private static void SetTextIfNotNull(this PromptConfig config, string text)
        {
            if (text != null)
            {
                config.SetText(text);
            }
        }

        /// <summary>
        /// Follows the same rule for the placeholder: null keeps the builder's placeholder, while
        /// any other value replaces it.
        /// </summary>
        private static void SetPlaceholderIfNotNull(this PromptConfig config, string text)
        {
            if (text != null)
            {
                config.SetPlaceholder(text);
            }
        }

        #endregion

        /// <summary>
        /// Both arguments pass straight to the builder, so omitting them leaves Text and
        /// Placeholder null rather than empty.
        /// </summary>
        public static PromptConfig BarCodeConfig(string defaultValue = null, string placeholder = null)
        {
            return CreateTextConfig("Enter Barcode:", defaultValue, placeholder);
        }

        public static PromptConfig BinConfig(string defaultValue = null)
        {
            return CreateTextConfig("Change Bin:", defaultValue, "");
        }

        public static PromptConfig ClassConfig(string defaultValue = null)
        {
            return CreateNumberConfig("Change Class:", defaultValue, "");
        }

        public static PromptConfig DepartmentConfig(string defaultValue = null)
        {
            return CreateNumberConfig("Change Department:", defaultValue, "");
        }

        /// <summary>
        /// When both are given, text wins over defaultValue because it is applied after the builder
        /// has set Text.
        /// </summary>
        public static PromptConfig DocumentNumberConfig(string defaultValue = null, string text = null)
        {
            var config = CreateAlphaNumericConfig("Enter Document Number:", defaultValue, "");
            config.SetTextIfNotNull(text);

            return config;
        }

        public static PromptConfig ItemNumberConfig(string defaultValue = null)
        {
            // A null defaultValue becomes an empty string here, as in SerialNumberConfig and
            // ToolNumberConfig, so Text is never null.
            return CreateAlphaNumericConfig("Enter Item Number:", defaultValue ?? "", "");
        }

        /// <summary>
        /// Always opens blank, with no starting text and an empty placeholder.
        /// </summary>
        public static PromptConfig ItemCodePromptConfig()
        {
            return CreateNumberConfig("Enter Item # or Barcode", "", "");
        }

        public static PromptConfig KitNumberConfig(string defaultValue = null)
        {
            return CreateNumberConfig("Change Kit Number:", defaultValue, "");
        }

        public static PromptConfig ManagerNameConfig(string defaultValue = null)
        {
            return CreateNumberConfig("Change Manager:", defaultValue, "");
        }

        public static PromptConfig ManufacturerNameConfig(string defaultValue = null)
        {
            return CreateTextConfig("Change Manufacturer:", defaultValue, "");
        }

        public static PromptConfig ManufacturerUpcConfig(string defaultValue = null)
        {
            return CreateTextConfig("Change Manufacturer UPC:", defaultValue, "");
        }

        public static PromptConfig MeterLevelConfig(string defaultValue = null, string placeholder = null)
        {
            var config = CreateNumberConfig("Update Meter Level:", defaultValue, "");
            // A non-null placeholder replaces the empty one the builder set; null keeps it empty.
            config.SetPlaceholderIfNotNull(placeholder);
            return config;
        }

        public static PromptConfig MeterRequiredConfig(string defaultValue = null, string placeholder = null)
        {
            var config = CreateNumberConfig("A meter update is required for this item before it can be transferred.", defaultValue, "");
            // Unlike the other prompts, this one carries a title, with the explanation as its
            // message.
            config.SetTitle("Meter Required");
            config.SetPlaceholderIfNotNull(placeholder);
            return config;
        }

        public static PromptConfig ModelNameConfig(string defaultValue = null)
        {
            return CreateTextConfig("Change Model:", defaultValue, "");
        }

        public static PromptConfig NoteConfig(string text = null, bool changeNote = false)
        {
            // changeNote only picks the message. The prompt starts empty with an "Enter Note"
            // placeholder, and a non-null text becomes the starting value.
            var config = CreateAlphaNumericConfig(changeNote ? "Change Note" : "Enter Note:", "", "Enter Note");
            config.SetTextIfNotNull(text);
            return config;
        }

        public static PromptConfig NotesConfig(string defaultValue = null, string placeholder = null, string text = null)
        {
            var config = CreateAlphaNumericConfig("Enter Notes:", defaultValue, "");
            // text is applied after the builder, so it overrides defaultValue when both are
            // non-null.
            config.SetTextIfNotNull(text);
            config.SetPlaceholderIfNotNull(placeholder);

            return config;
        }

        public static PromptConfig OwnerNameConfig(string defaultValue = null)
        {
            return CreateNumberConfig("Change Owner:", defaultValue, "");
        }

        /// <summary>
        /// The placeholder defaults to "0". QuantityPromptHelper.GetQuantity passes its initial
        /// value here as the placeholder and leaves defaultValue null, so its prompts start with
        /// empty text.
        /// </summary>
        public static PromptConfig QuantityConfig(string defaultValue = null, string placeholder = "0",
                                                         bool changeQuantity = false, string message = null, string itemNumber = null, string description = null)
        {
            // A supplied message, even an empty one, is kept; changeQuantity only matters when
            // message is null.
            if (message == null)
                message = changeQuantity ? "Change Quantity:" : "Enter Quantity:";

            // The header is added only when both itemNumber and description are non-blank. For
            // example, itemNumber "A1", description "Hammer" and no message give "Number: A1",
            // "Hammer", a blank line and "Enter Quantity:" on separate lines.
            if (!string.IsNullOrWhiteSpace(itemNumber) && !string.IsNullOrWhiteSpace(description))
                message = $"Number: {itemNumber}\n{description}\n\n{message}";

            return CreateNumberConfig(message, defaultValue, placeholder);
        }

        public static PromptConfig OptionalRfidConfig(string placeholder = null)
        {
            // A null placeholder becomes empty, and the text always starts blank.
            return CreateAlphaNumericConfig("Enter Optional RFID Code:", "", placeholder ?? "");
        }

        public static PromptConfig RfidConfig(string defaultValue = null, string placeholder = null)
        {
            // Unlike OptionalRfidConfig, this passes a null placeholder through as null.
            return CreateTextConfig("Enter RFID:", defaultValue, placeholder);
        }

        public static PromptConfig SerialNumberConfig(string defaultValue = null)
        {
            return CreateAlphaNumericConfig("Enter Serial Number:", defaultValue ?? "", "");
        }

        public static PromptConfig SummaryConfig(string text = null)
        {
            var config = CreateAlphaNumericConfig("Enter Summary:", "", "Enter summary description");
            config.SetTextIfNotNull(text);

            return config;
        }

        public static PromptConfig AttachmentSummaryConfig(string summaryText = null, bool showRequired = false)
        {
            // With showRequired, the placeholder tells the user a summary is needed; otherwise it
            // is null. The 255 passed below is the only MaxLength set in this class.
            var placeHolderText = showRequired ? "Please enter a valid summary" : null;
            var config = CreateAlphaNumericConfig("Attachment Summary:", "", placeHolderText, maxLength: 255);
            config.SetTextIfNotNull(summaryText);

            return config;
        }

        public static PromptConfig ToolNumberConfig(string defaultValue = null)
        {
            return CreateAlphaNumericConfig("Enter Tool Number:", defaultValue ?? "", "");
        }

        /// <summary>
        /// Sets the same fields as CreateAlphaNumericConfig except MaxLength. The parameter
        /// defaults apply only when an argument is omitted, so an explicit null still reaches Text
        /// or Placeholder.
        /// </summary>
        private static PromptConfig CreateTextConfig(string message, string defaultValue = "", string placeholder = "")
        {
            return new PromptConfig
            {
                Message = message,
                Text = defaultValue,
                IsCancellable = true,
                OkText = "OK",
                Placeholder = placeholder,
                InputType = InputType.Email
            };
        }

        private static PromptConfig CreateNumberConfig(string message, string defaultValue = "", string placeholder = "")
        {
            return new PromptConfig
            {
                Message = message,
                Text = defaultValue,
                InputType = InputType.Number,
                IsCancellable = true,
                OkText = "OK",
                Placeholder = placeholder,
            };
        }

        /// <summary>
        /// maxLength stays null unless given, and only AttachmentSummaryConfig gives it.
        /// </summary>
        private static PromptConfig CreateAlphaNumericConfig(string message, string defaultValue = "",
                                                         string placeholder = "", int? maxLength = null)
        {
            return new PromptConfig
            {
                Message = message,
                Text = defaultValue,
                InputType = InputType.Email,
                IsCancellable = true,
                OkText = "OK",
                Placeholder = placeholder,
                MaxLength = maxLength
            };
        }

        #region Things

        public static PromptConfig HoursConfig(string defaultValue = null, string placeholder = null, string text = null)
        {
            // text and placeholder are applied after the builder, so each non-null one overrides
            // defaultValue or the empty placeholder.
            var config = CreateDecimalConfig("Enter Hours:", defaultValue, "");
            config.SetTextIfNotNull(text);
            config.SetPlaceholderIfNotNull(placeholder);
            return config;
        }

        /// <summary>
        /// Works like CreateNumberConfig, but with decimal input and a text-changed handler that
        /// reformats entries outside the accepted pattern.
        /// </summary>
        private static PromptConfig CreateDecimalConfig(string message, string defaultValue = "", string placeholder = "",
                                                         int? maxLength = null)
        {
            var config = new PromptConfig
            {
                Message = message,
                Text = defaultValue,
                InputType = InputType.DecimalNumber,
                IsCancellable = true,
                OkText = "OK",
                Placeholder = placeholder,
                MaxLength = maxLength
            };
            // Runs on each change of the entry. A value of one character is left alone. So is a
            // longer value with up to six integer digits and up to two decimals, or with a leading
            // point and up to two decimals.
            config.OnTextChanged += async (e) =>
                                    {
                                        // For example, "12.346" fails the pattern and becomes
                                        // "12.35", while a value that cannot be parsed, such as
                                        // "1a2", is left as typed. The F2 output is formatted with
                                        // the current culture, so its separator follows the
                                        // device.
                                        if (e.Value.Length > 1
                                         && !Regex.IsMatch(e.Value, @"^((\d{0,6}(\.\d{0,2})?)|(\.\d{0,2}))$"))
                                        {
                                            // Parsed with the invariant culture, so "1234567.891"
                                            // becomes 1234567.891, then "1234567.89" after the F2
                                            // format below.
                                            // The device's decimal separator is read as a point.
                                            if (decimal.TryParse(e.Value.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."),
                                                                 NumberStyles.Number, CultureInfo.InvariantCulture, out var englishValue))
                                                e.Value = englishValue.ToString("F2");
                                        }
                                    };

            return config;
        }
        #endregion
    }
}
