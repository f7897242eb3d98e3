/*
 * Defines the auth message keys as string constants, each tagged with localized texts and a
 * numeric code. MessagesRepository collects them by reflection into a map from key to language.
 * The constant's value is the lookup key. Every constant here carries one attribute without a
 * language, which is filed under "el", and one marked "en".
 */
namespace FenraRo.Auth.Core.Messages;

/// <summary>
/// To add a message, add a public const with its attributes here; MessagesRepository picks it up on
/// first use with no further registration.
/// </summary>
public class AuthMessages
{
    /// <summary>
    /// Codes 200 and 500 cover success and the generic fallback. A second attribute with the same
    /// language on one constant would make map.Add throw when the repository is first built.
    /// </summary>
    [MessageLocalization(200, "Οκ")]
    [MessageLocalization(200, "Ok", "en")]
    public const string OK = "OK";


    [MessageLocalization(500, "Άγνωστο Σφάλμα")]
    [MessageLocalization(500, "UNKNOWN ERROR", "en")]
    public const string UNKNOWN_ERROR = "UNKNOWN_ERROR";

    #region ATM Errors

    /// <summary>
    /// Codes 1001–1004 cover identification failures, 1010–1011 the result of a password or PIN
    /// change, and 1012–1014 card checks.
    /// </summary>
    [MessageLocalization(1001, "Το password/PIN είναι λανθασμένο")]
    [MessageLocalization(1001, "Το password/PIN είναι λανθασμένο - en", "en")]
    public const string INVALID_PASSWORD = "INVALID_PASSWORD";


    [MessageLocalization(1002, "Το username/κωδικός κάρτας είναι άγνωστα")]
    [MessageLocalization(1002, "Το username/κωδικός κάρτας είναι άγνωστα - en", "en")]
    public const string USER_UNKNOWN = "USER_UNKNOWN";


    [MessageLocalization(1003, "O χρήστης είναι προσωρινά μπλοκαριμένος")]
    [MessageLocalization(1003, "O χρήστης είναι προσωρινά μπλοκαριμένος - en", "en")]
    public const string USER_TEMP_BLOCKED = "USER_TEMP_BLOCKED";


    [MessageLocalization(1004, "Οποιοδήποτε άλλο λάθος αφορά την αναγνώριση")]
    [MessageLocalization(1004, "Οποιοδήποτε άλλο λάθος αφορά την αναγνώριση - en", "en")]
    public const string USER_IDENTIFICATION_ERROR = "USER_IDENTIFICATION_ERROR";


    [MessageLocalization(1010, "Επιτυχής αλλαγή password/PIN")]
    [MessageLocalization(1010, "Επιτυχής αλλαγή password/PIN - en", "en")]
    public const string CHANGE_SUCCESSFUL = "CHANGE_SUCCESSFUL";


    [MessageLocalization(1011, "Αποτυχία αλλαγής password/PIN")]
    [MessageLocalization(1011, "Αποτυχία αλλαγής password/PIN - en", "en")]
    public const string CHANGE_FAILED = "CHANGE_FAILED";


    [MessageLocalization(1012, "Η κάρτα δεν υπάρχει στο σύστημα.")]
    [MessageLocalization(1012, "Η κάρτα δεν υπάρχει στο σύστημα. - en", "en")]
    public const string CARD_UNKNOWN = "CARD_UNKNOWN";


    [MessageLocalization(1013, "O κωδικός κάρτας δεν έχει σωστή μορφή")]
    [MessageLocalization(1013, "O κωδικός κάρτας δεν έχει σωστή μορφή - en", "en")]
    public const string WRONG_PIN_FORMAT = "WRONG_PIN_FORMAT";


    [MessageLocalization(1014, "Ο χρήστης Δεν έχει δικαιώματα στη κάρτα")]
    [MessageLocalization(1014, "Ο χρήστης Δεν έχει δικαιώματα στη κάρτα - en", "en")]
    public const string NOT_AUTHORIZED_IN_CARD = "NOT_AUTHORIZED_IN_CARD";

    #endregion
}
