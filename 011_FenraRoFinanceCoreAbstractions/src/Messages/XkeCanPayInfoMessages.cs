using System.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.Core.Abstractions.Messages
{
    /// <summary>
    /// Each public const is a message tag whose value, not its field name, is the repository key. A
    /// localization attribute with no language is stored under "el". Only fields with an error code
    /// attribute get a numeric code.
    /// </summary>
    public class XkeCanPayInfoMessages
    {
        /// <summary>
        /// OK maps to empty text in both languages, so a description lookup returns "" rather than
        /// throwing.
        /// </summary>
        [XkeCanPayInfoMessageLocalization("")]
        [XkeCanPayInfoMessageLocalization("", "en")]
        [XkeCanPayInfoErrorCode(200)]
        public const string OK = "OK";

        /// <summary>
        /// UNKNOWN_ERROR's code, 500, is the fallback in GetErrorCode. Without this attribute, any
        /// unknown tag would throw KeyNotFoundException.
        /// </summary>
        [XkeCanPayInfoMessageLocalization("Άγνωστο Σφάλμα.")]
        [XkeCanPayInfoMessageLocalization("Unknown error", "en")]
        [XkeCanPayInfoErrorCode(500)]
        public const string UNKNOWN_ERROR = "UNKNOWN_ERROR";

        [XkeCanPayInfoMessageLocalization("Άγνωστη κωδικοποίηση γλώσσας.")]
        [XkeCanPayInfoMessageLocalization("Language not supported.", "en")]
        [XkeCanPayInfoErrorCode(501)]
        public const string INVALID_CULTURE = "INVALID_CULTURE";

        /// <summary>
        /// The CAN_NOT_PAY_* tags have no error code attribute, so GetErrorCode returns 500 for
        /// them.
        /// </summary>
        [XkeCanPayInfoMessageLocalization("Η χρέωση είναι συσχετισμένη με ρύθμιση οφειλών.")]
        [XkeCanPayInfoMessageLocalization("Debit in settlement.", "en")]
        public const string CAN_NOT_PAY_HAS_RYTMISI = "CAN_NOT_PAY_HAS_RYTMISI";

        [XkeCanPayInfoMessageLocalization("Η χρέωση είναι συσχετισμένη με δόσεις.")]
        [XkeCanPayInfoMessageLocalization("Debit in instalments.", "en")]
        public const string CAN_NOT_PAY_HAS_DOSEIS = "CAN_NOT_PAY_HAS_DOSEIS";

        [XkeCanPayInfoMessageLocalization("Η χρέωση έχει μεταφερθεί σε άλλο συναλλασόμενο.")]
        [XkeCanPayInfoMessageLocalization("Debit has been tranferred to other debtor.", "en")]
        public const string CAN_NOT_PAY_HAS_METAFORA = "CAN_NOT_PAY_HAS_METAFORA";

        [XkeCanPayInfoMessageLocalization("Η χρέωση δεν βρέθηκε στην τελευταία οικονομική χρήση.")]
        [XkeCanPayInfoMessageLocalization("Debit not found in last year.", "en")]
        public const string CAN_NOT_PAY_IS_NOT_LAST_XRISI = "CAN_NOT_PAY_IS_NOT_LAST_XRISI";

        [XkeCanPayInfoMessageLocalization("Η χρέωση δεν βρέθηκε.")]
        [XkeCanPayInfoMessageLocalization("Debit not found.", "en")]
        public const string CAN_NOT_PAY_NOT_FOUND = "CAN_NOT_PAY_NOT_FOUND";

        /// <summary>
        /// The key is the value "CAN_NOT_PAY_NO_YPOLOIPO", not the field name, so lookups must pass
        /// the constant's value.
        /// </summary>
        [XkeCanPayInfoMessageLocalization("Η χρέωση δεν έχει υπόλοιπο.")]
        [XkeCanPayInfoMessageLocalization("Debit has no unpaid amount.", "en")]
        public const string CAN_NOT_PAY_NO_UNPAID_AMOUNT = "CAN_NOT_PAY_NO_YPOLOIPO";

        [XkeCanPayInfoMessageLocalization("Δεν έχει γίνει υπολογισμός υπολοίπων οφειλών.")]
        [XkeCanPayInfoMessageLocalization("Calculation of debit's rest amount is not ready yet.", "en")]
        public const string CAN_NOT_PAY_DIRTY = "CAN_NOT_PAY_DIRTY";

        [XkeCanPayInfoMessageLocalization("Δεν βρέθηκαν τα στοιχεία του συναλλασόμενου.")]
        [XkeCanPayInfoMessageLocalization("Deptor not found.", "en")]
        public const string CAN_NOT_PAY_DEPTOR_NOT_FOUND = "CAN_NOT_PAY_DEPTOR_NOT_FOUND";
    }
    /// <summary>
    /// Extension class for calling easily localized messages
    /// </summary>
    public static class XkeCanPayInfoMessagesExtensions
    {
        /// <summary>
        ///  Number-code for a specific error message string
        /// </summary>
        public static int GetErrorCode(this string errorTag)
        {
            return XkeCanPayInfoMessagesRepository.Instance.GetErrorCode(errorTag);
        }

        /// <summary>
        /// Get error message
        /// </summary>
        public static string GetErrorDescription(this string errorTag)
        {
            // The empty language becomes "el" in the repository.
            return XkeCanPayInfoMessagesRepository.Instance.LocalizatonMessage(errorTag, String.Empty);
        }

        /// <summary>
        /// Get Localized error message
        /// </summary>
        public static string GetErrorDescription(this string errorTag, string lang)
        {
            // Null or empty lang means Greek. A name that is not a valid culture throws
            // CultureNotFoundException before any lookup.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.GetCultureInfo(string.IsNullOrEmpty(lang) ? "el" : lang);
            return GetErrorDescription(errorTag, culture);
        }
        /// <summary>
        /// Get Localized error message
        /// </summary>
        public static string GetErrorDescription(this string errorTag, System.Globalization.CultureInfo culture)
        {
            // Only the neutral part is kept, e.g. "en-US" gives "en" and "el-GR" gives "el". The
            // invariant culture gives "", which then falls back to "el".
            string lang = culture.Name.Split('-').First();
            return XkeCanPayInfoMessagesRepository.Instance.LocalizatonMessage(errorTag, lang);
        }
    }
    /// <summary>
    /// A singleton repository class for loading all messages via reflection from a static content class (XkeCanPayInfoMessages)
    /// </summary>
    public class XkeCanPayInfoMessagesRepository
    {
        /// <summary>
        /// Lazy runs the reflection load once, even with concurrent first access.
        /// </summary>
        private static readonly Lazy<XkeCanPayInfoMessagesRepository> lazy = new Lazy<XkeCanPayInfoMessagesRepository>(() => new XkeCanPayInfoMessagesRepository());
        private Dictionary<string, Dictionary<string, string>> Messages;
        private Dictionary<string, int> ErrorCodes;

        public static XkeCanPayInfoMessagesRepository Instance { get => lazy.Value; }

        /// <summary>
        /// Loads all messages via reflection and fills all the dictionaries. 
        /// </summary>
        private XkeCanPayInfoMessagesRepository()
        {
            this.Messages = new Dictionary<string, Dictionary<string, string>>();
            ErrorCodes = new Dictionary<string, int>();
            _setMessages();
            _setAtmErrorCodes();
        }

        private void _setAtmErrorCodes()
        {
            // GetFields() returns only public fields, and const fields are included since they are
            // static.
            var fields = typeof(XkeCanPayInfoMessages).GetFields();
            foreach (var field in fields)
            {
                var attribute = field.GetCustomAttributes(typeof(XkeCanPayInfoErrorCodeAttribute), true).Cast<XkeCanPayInfoErrorCodeAttribute>().FirstOrDefault();
                if (attribute != null)
                {

                    // A const has a non-null value, so the field name is used only for a
                    // null-valued static string field.
                    var fieldKey = (string)field.GetValue(null);
                    if (fieldKey == null)
                        fieldKey = field.Name;

                    // If two fields share a value, the first field's code is kept.
                    if (!ErrorCodes.ContainsKey(fieldKey))
                    {
                        ErrorCodes.Add(fieldKey, attribute.ErrorCode);
                    }
                }

            }
        }
        /// <summary>
        /// All available messages (tag and id)
        /// </summary>
        /// <returns>Dictionary<messageTag, Dictionary<language, localizedMessage>></returns>
        public Dictionary<string, Dictionary<string, string>> AllMessages()
        {
            return Messages;
        }
        public int GetErrorCode(string errorTag)
        {
            // A tag with no code falls back to 500. A null tag throws from ContainsKey.
            if (ErrorCodes.ContainsKey(errorTag)) return ErrorCodes[errorTag];
            return ErrorCodes["UNKNOWN_ERROR"];
        }
        /// <summary>
        /// Gets default (GREEK) messages (tag and id)
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> DefaultMessages()
        {
            // Throws KeyNotFoundException if any tag lacks an "el" entry.
            return Messages.ToDictionary(x => x.Key, y => y.Value["el"]);
        }
        /// <summary>
        /// Get the default (GREEK) message of an error message tag
        /// </summary>
        /// <param name="errorTag">Error message tag</param>
        /// <returns>Localized string</returns>
        public string DefaultMessage(string errorTag)
        {
            return LocalizatonMessage(errorTag, "el");
        }
        /// <summary>
        /// Get the localized string of an error message tag
        /// </summary>
        /// <param name="errorTag">Error message tag</param>
        /// <param name="lang">Language code</param>
        /// <returns>Localized string</returns>
        public string LocalizatonMessage(string errorTag, string lang)
        {
            // Throws KeyNotFoundException for an unknown tag, or for any tag when the language is
            // unsupported, since the dictionary is then empty.
            return LocalizationMessages(lang)[errorTag];
        }
        /// <summary>
        /// Get all messages localized (tag, localized)
        /// </summary>
        /// <param name="lang">Language code</param>
        /// <returns>Dictionary<errorTag, localizedMessage></returns>
        public Dictionary<string, string> LocalizationMessages(string lang)
        {
            if (string.IsNullOrEmpty(lang)) lang = "el";
            try
            {
                // If even one tag lacks the language, the result is empty rather than partial. For
                // example, "fr" gives an empty dictionary.
                return Messages.ToDictionary(x => x.Key, y => y.Value[lang]);
            }
            catch (Exception)
            {
                return new Dictionary<string, string>();
            }
        }
        /// <summary>
        /// Private method that loads all messages from XkeCanPayInfoMessages and fills all Dictionaries. 
        /// Usually it's only called on the constructor
        /// </summary>
        private void _setMessages()
        {
            var fields = typeof(XkeCanPayInfoMessages).GetFields();
            // Its Name is "el", the same key that LocalizationMessages defaults to.
            var defaultCulture = System.Globalization.CultureInfo.GetCultureInfo("el");
            foreach (var field in fields)
            {
                foreach (XkeCanPayInfoMessageLocalizationAttribute attribute in field.GetCustomAttributes(typeof(XkeCanPayInfoMessageLocalizationAttribute), true))
                {

                    var fieldKey = (string)field.GetValue(null);
                    if (fieldKey == null)
                        fieldKey = field.Name;

                    //if not exists, add the Dictionary for each localized message
                    if (!Messages.ContainsKey(fieldKey))
                    {
                        Messages.Add(fieldKey, new Dictionary<string, string>());
                    }

                    //the value of the first dictionary (Dictionary for each error message)
                    var message = Messages[fieldKey];

                    //dictionary for each language defaults to Greek
                    if (string.IsNullOrEmpty(attribute.Language))
                    {
                        // Add throws ArgumentException if a tag gets two entries for one language,
                        // e.g. two fields sharing a value. The exception then surfaces from
                        // Instance.
                        message.Add(defaultCulture.Name, attribute.Message);
                    }
                    else
                    {
                        // Entries are keyed by the culture's Name, so lookups must use that form,
                        // e.g. "en" and not "en-US".
                        var culture = System.Globalization.CultureInfo.GetCultureInfo(attribute.Language);
                        message.Add(culture.Name, attribute.Message);
                    }
                }
            }
        }
    }
}
