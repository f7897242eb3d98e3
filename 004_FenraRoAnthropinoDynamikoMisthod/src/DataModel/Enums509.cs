/*
 * Enums for EAP payment export: export state, file recipient, bank-account selection rule and
 * advance payment mode. Also here are UI modes for calendar modals, component lists and the
 * payroll-employee list, and the basic payroll calculation elements.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    /// <summary>
    /// Export progress: not exported, partly exported, or exported.
    /// </summary>
    public enum KatastasiEap
    {
        [Description("Δεν έχει Εξαχθεί")]
        DenEcheiExachthei = 1,
        [Description("Έχει Μερικώς Εξαχθεί")]
        MerikosExachthei = 2,
        [Description("Έχει Εξαχθεί")]
        EcheiExachthei = 3,
    }

    /// <summary>
    /// File recipients use spaced values 1, 10, 40, 45 and 50, so the number cannot serve as a list
    /// index.
    /// </summary>
    public enum EapParaliptisArcheiou
    {
        [Description("ΕΑΠ")]
        Eap = 1,
        [Description("Τράπεζα Εθνική (SEPA)")]
        TrapezaEthnikiSEPA = 10,
        [Description("Τράπεζα Πειραιώς (Μισθοδοσία Payall)")]
        TrapezaPeiraiosPayall = 40,
        [Description("Τράπεζα Πειραιώς (e-PPS)")]
        TrapezaPeiraiosEPPS = 45,
        [Description("Τράπεζα AlphaBank (SEPA)")]
        TrapezaAlphaBankSEPA = 50,
    }

    /// <summary>
    /// Which employee bank accounts qualify: any bank with shared, employer or employee charges, or
    /// only the same bank; numbering starts at 0.
    /// </summary>
    public enum EapTroposEpilogisTrapezikonLogarismon
    {
        [Description("Τραπ. Λογ. σε οποιαδήποτε Τράπεζα (Με κοινή χρέωση)")]
        LogariasmonOpiadipoteTrapeza = 0,
        [Description("Μόνο με Λογαριασμό στην ίδια Τράπεζα")]
        MonoMeLogariasmoStinIdiaTrapeza = 1,
        [Description("Τραπ. Λογ. σε οποιαδήποτε Τράπεζα (Με χρέωση εργοδότη)")]
        LogariasmonOpiadipoteTrapezaXreosiErgodoti = 2,
        [Description("Τραπ. Λογ. σε οποιαδήποτε Τράπεζα (Με χρέωση εργαζομένου)")]
        LogariasmonOpiadipoteTrapezaXreosiErgazomenou = 3
    }

    /// <summary>
    /// How the advance is set: a fixed amount, a percentage of the payable, or the monthly advance
    /// from contract parameters.
    /// </summary>
    public enum EapTroposProploromis
    {
        [Description("Σταθερό Ποσό")]
        StatheroPoso = 1,
        [Description("Ποσοστό Πληρωτέου")]
        PosostoPliroteou = 2,
        [Description("Ποσό Μηνιαίας Προκαταβολής Από Παραμέτρους Σύμβασης")]
        RithmisiStoixeiaMisthodosiasErgazomenou = 3
    }

    /// <summary>
    /// Members of this and the next two mode enums have no explicit numbers, so their values follow
    /// declaration order and shift if members are inserted.
    /// </summary>
    public enum CalendarModalMode
    {
        LeitourgiaMeDbClick,
        LeitourgiaMeEnaClick,
        OnlyAdd,
        Remove,
        NoAnadromiko,
        Standard
    }

    public enum ComponentListMode
    {
        [Description("Προεπιλογή")]
        Default,
        [Description("Επιλογή")]
        Select,
        [Description("Εσωτερική Επιλογή")]
        InnerSelect
    }

    public enum YpologismosMisthodosiasErgazomenoiListMode
    {
        Default,
        EapView,
        MyProfile,
        MisthodosiesErgazomenou,
        Anadromiko,
        Dashboard,
        EksairoumenoiYpologismenoi,
        EpistrofesWindow,
        Ergazomenoi,
        FlowDrop,
        FlowERP,
        FlowKinhsh,
        Full,
        OnlyAnadromika,
        SearchByErgazomenos,
        YpologismosMisthodosias
    }

    /// <summary>
    /// Basic calculation elements are numbered 1 to 9, then jump to 15 through 18 for the bonus and
    /// leave items.
    /// </summary>
    public enum VasikoStoicheioYpologismouMisthodosias
    {
        VasikosMisthos = 1,
        Yperories = 2,
        OikogeneiakoEpidoma = 3,
        ProsopikiDiafora = 4,
        Imeromisthia = 5,
        Apergia = 6,
        Oromisthia = 7,
        FormaAnalisis = 8,
        Kanena = 9,

        DoroPasxa = 15,
        EpidomaAdeias = 16,
        DoroChristougenon = 17,
        ApozimiosiAdeias = 18
    }
}
