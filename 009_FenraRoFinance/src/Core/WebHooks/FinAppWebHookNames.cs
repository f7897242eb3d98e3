/*
 * Greek display strings for finance webhook events; the definition provider registers events
 * through nameof on these constants, so these values are not the registered names.
 */
namespace FenraRo.Finance.Core.WebHooks;

public class FinAppWebHookNames
{
    public const string OfeiletisCreatedOrUpdated = "Ο οφειλέτης άλλαξε";
    public const string OfeiletisDeleted = "Ο οφειλέτης διαγράφηκε";
    public const string OfeiletisMerged = "Ο οφειλέτης συγχωνεύθηκε";
    public const string ApodeiksiCreated = "Έκδόθηκε νέα απόδειξη εσόδων";
    public const string XkeChanged = "Η εγγραφη του χρηματικού καταλόγου άλλαξε";
    public const string OikothenEggrafiChanged = "Η εγγραφη του οίκοθεν άλλαξε";
    public const string PraxiEidopoiisisCreated = "Η δημιουργία της πράξης ειδοποίησης ολοκληρώθηκε";
}
