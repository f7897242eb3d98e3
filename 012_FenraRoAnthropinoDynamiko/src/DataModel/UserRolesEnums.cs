/*
 * Defines three role enums, which IAppUserDto exposes side by side as Role, AdeiesRole and
 * TopothetisiRole: AppRole holds both application roles and permissions, and the other two are
 * small sets with a zero member for having no special role. Most members carry a Greek Description
 * attribute that can be read as a label.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// Values are explicit and not consecutive (0, 1, 2, 21, 22, 4, then the permissions from 30),
    /// so they must be kept as written; stored or compared numbers depend on them.
    /// </summary>
    public enum AppRole
    {
        /// <summary>
        /// Zero is the default, so an AppRole that was never assigned reads as this member.
        /// </summary>
        [Description("Μη Πιστοποιημένος Χρήστης")]
        MiPistopoiimenosChristis = 0,
        [Description("Διαχειριστής")]
        Diacheiristis = 1,
        [Description("Υπάλληλος Γραφείου Προσωπικού")]
        YpallilosGrafeiouProsopikou = 2,
        /// <summary>
        /// No member has the value 3; these two are declared before Ergazomenos = 4, which leaves
        /// their values unchanged, since each value is explicit.
        /// </summary>
        [Description("Υπάλληλος Γραφείου Μισθοδοσίας")]
        YpallilosGrafeiouMisthodosias = 21,
        [Description("Υπάλληλος Γραφείου Προσωπικού & Μισθοδοσίας")]
        YpallilosGrafeiouProsopikouMisthodosias = 22,
        [Description("Εργαζόμενος")]
        Ergazomenos = 4,
        /// <summary>
        /// From 30 upward the members form one unbroken run to 57, so the next free value above
        /// them is 58.
        /// </summary>
        [Description("Υπερδιαχειριστής")]
        SuperAdmin = 30,
        [Description("Πλήρης Πρόσβαση")]
        Crud = 31,
        [Description("Ανάγνωση")]
        Read = 32,
        [Description("Επεξεργασία Οργανογράμματος")]
        OrganogrammaWrite = 33,
        [Description("Πρόσβαση στους Εργαζόμενους")]
        ErgazomenoiAccess = 34,
        [Description("Διαχείριση Εργαζομένων")]
        ErgazomenoiManagement = 35,
        [Description("Διαχείριση Αξιολογητών")]
        AxiologitisManagement = 36,
        [Description("Πρόσβαση στην Πύλη Εργαζομένου")]
        EmployeePortalAccess = 37,
        [Description("Πλήρης Πρόσβαση Μισθοδοσίας")]
        MisthodosiaFullAccess = 38,
        [Description("Ανάγνωση Μισθοδοσίας")]
        MisthodosiaReadAccess = 39,
        [Description("Προγραμματιστής Οργανογράμματος")]
        DeveloperOrganogrammaApp = 40,
        [Description("Επεξεργασία Αιτήσεων Αδειών")]
        EditLeaveRequests = 41,
        [Description("Επεξεργασία Αιτήσεων Αδειών (Επεκτεταμένη)")]
        EditLeaveRequests_Plus = 42,
        [Description("Προϊστάμενος")]
        Proistamenos = 43,
        [Description("Υπεύθυνος")]
        Ypeythynos = 44,
        [Description("Ανάθεση")]
        Anathesi = 45,
        [Description("Διαχειριστής Μισθοδοσίας")]
        MisthodosiaAdmin = 46,
        [Description("Χρήστης Μισθοδοσίας")]
        MisthodosiaChristis = 47,
        [Description("Διευθυντής Προσωπικού")]
        DieuthyntisProsopikou = 48,
        [Description("Διευθυντής Μισθοδοσίας")]
        DieuthyntisMisthodosias = 49,
        [Description("Προσωπικό Υποστήριξης")]
        SupportStaff = 50,
        [Description("Διαχειριστής Πληροφορικής")]
        AdminIT = 51,
        [Description("Διαχειριστής Αδειών")]
        AdminAdeion = 52,
        /// <summary>
        /// Members 53 to 56 have no Description attribute, so reading one for them finds none,
        /// unlike every other AppRole member.
        /// </summary>
        IStisAdeiesUser = 53,
        PrisonikisDieuthintis = 54,
        PrisonikisYpiresiasIpodomon = 55,
        YperanthistisDieuthintis = 56,
        [Description("Admin")]
        Admin = 57,
    }

    /// <summary>
    /// An unset AdeiesRole reads as Default = 0; only one other role exists.
    /// </summary>
    public enum AdeiesRole
    {
        [Description("Χωρίς Ειδικό Ρόλο Αδειών")]
        Default = 0,
        [Description("Υπέυθυνος Διαχείρισης Αδειών")]
        YpallilosYpeythynosAdeion = 1,
    }

    /// <summary>
    /// Values 1 and 2 are unused, and an unset value reads as XorisTopothetisi = 0; this
    /// Ergazomenos is 5, while AppRole.Ergazomenos is 4, so the two can't be compared by number.
    /// </summary>
    public enum TopothetisiRole
    {
        [Description("Xωρίς Ρόλο Τοπoθέτησης")]
        XorisTopothetisi = 0,
        [Description("Προιστάμενος Μονάδας")]
        ProistamenosSeKapoiaMonada = 3,
        [Description("Επόπτης Μονάδας")]
        EpoptisSeKapoiaMonada = 4,
        [Description("Εργαζόμενος")]
        Ergazomenos = 5,
    }
}
