/*
 * Defines the report kinds of the Prosopiko app as public static ReportDomainType fields, each
 * built by one private factory that stamps every entry with HrApp.Prosopiko. String constants
 * alongside them repeat each report's description. InitializeProsopikoReportDomainTypes first runs
 * the inherited organogramma initializer, then adds every field to the inherited TypesDictionary,
 * keyed by the name of the matching constant. Static field initializers set the fields before that
 * method reads them. The one call order the code needs is that the initializer runs before
 * anything looks a report up by key, while code holding a field can use it directly at any time.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes;
using FenraRo.Core;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    /// <summary>
    /// Extends OrganogrammaReportDomainTypes. Both InitializeOrganogrammaReportDomainTypes and
    /// TypesDictionary are used unqualified and are not declared in this class, so they are
    /// inherited. Entries from the base and entries added here land in the same dictionary.
    /// </summary>
    public class ProsopikoReportDomainTypes : OrganogrammaReportDomainTypes
    {
        /// <summary>
        /// The first argument is the report id. Within this class the ids rise in declaration order
        /// with gaps (1, 2, 5, 10, 11, 15 and on up to 400), and no two fields share one. A new
        /// report here needs an id not already in this list. The second argument is the report's
        /// name, which is also the text of the matching constant's name used as its dictionary key.
        /// </summary>
        public static ReportDomainType TaldevelHeaderTemplate = _createProsopikoReportDomainType(1, "ReportTaldevelHeaderTemplate", "Template Επικεφαλίδας Εκπτυπωτικού");
        public static ReportDomainType TaldevelFooterTemplate = _createProsopikoReportDomainType(2, "ReportTaldevelFooterTemplate", "Template Υποσέλιδου Εκπτυπωτικού");
        /// <summary>
        /// Passes true for aforaAdeiologio, and it is the only field in this class that does. Every
        /// other call leaves the flag at its default of false, so putting another report in that
        /// group means adding true to that one call.
        /// </summary>
        public static ReportDomainType AitisiAdeias = _createProsopikoReportDomainType(5, "ReportAitisiAdeias", "Εκτύπωση Αίτησης Αδείας", true);
        public static ReportDomainType ApofasiAitisiAdeias = _createProsopikoReportDomainType(10, "ReportApofasiAitisiAdeias", "Εκτύπωση Απόφασης Αίτησης Αδείας");
        public static ReportDomainType ApofasiAitisiAdeiasKanonikis = _createProsopikoReportDomainType(11, "ReportApofasiAitisiAdeiasKanonikis", "Εκτύπωση Απόφασης Αίτησης Αδείας Κανονικής");
        public static ReportDomainType ListAitiseisAdeias = _createProsopikoReportDomainType(15, "ReportListAitiseisAdeias", "Εκτύπωση Λίστας Αιτήσεων Αδείας");
        public static ReportDomainType ListKatharaDiastimataAitiseonAdeias = _createProsopikoReportDomainType(16, "ReportKatharaDiastimataAitiseonAdeias", "Εκτύπωση Καθαρών Διαστημάτων Αιτήσεων Αδείας");
        public static ReportDomainType ListSynolaAitiseonAnaEidosAdeias = _createProsopikoReportDomainType(17, "ReportSynolaAitiseonAnaEidosAdeias", "Εκτύπωση Συνόλων Αιτήσεων Αδειών Ανά Είδος Αδείας");
        public static ReportDomainType ListSynolaAnarrotikonAdeion = _createProsopikoReportDomainType(18, "ReportListSynolaAnarrotikonAdeion", "Εκτύπωση Συνόλων Αναρρωτικών Αδειών");
        public static ReportDomainType ListAitiseisAdeiasYgeionomikisEpitropis = _createProsopikoReportDomainType(19, "ReportListAitiseisAdeiasYgeionomikisEpitropis", "Εκτύπωση Αιτήσεων Αδείας Υγειονομικής Επιτροπής");
        public static ReportDomainType AitiseisAdeiasSumsAnaEidosAdeias = _createProsopikoReportDomainType(20, "ReportAitiseisAdeiasSumsAnaKatigoria", "Εκτύπωση Συνόλου Αδειών Ανά Είδος Αδείας");
        public static ReportDomainType OriaKaiYpoloipaEtousErgazomenouAnaEidosAdeias = _createProsopikoReportDomainType(25, "ReportOriaKaiYpoloipaEtousErgazomenouAnaEidosAdeias", "Εκτύπωση Ορίων και Υπολοίπων Έτους Εργαζομένου Ανά Είδος Αδείας");
        public static ReportDomainType SygkentrotikiAdeionEtousAnaEidosAdeias = _createProsopikoReportDomainType(30, "ReportSygkentrotikiAdeionEtousAnaEidosAdeias", "Εκτύπωση Συγκεντρωτική Έτους Εργαζομένων Ανά Είδος Αδείας");
        public static ReportDomainType YpologismosErgazomenon = _createProsopikoReportDomainType(35, "ReportYpologismosErgazomenon", "Εκτύπωση Υπολογισμού Εργαζομένων");
        public static ReportDomainType PinakaArchaiotitasYpologismou = _createProsopikoReportDomainType(36, "ReportPinakaArchaiotitasYpologismou", "Εκτύπωση Πίνακα Αρχαιότητας");
        public static ReportDomainType YpiresiakesMetavolesErgazomenou = _createProsopikoReportDomainType(40, "ReportYpiresiakesMetavolesErgazomenou", "Εκτύπωση Υπηρεσιακών Μεταβολών Εργαζομένου");
        public static ReportDomainType ChtypimataTermatikonList = _createProsopikoReportDomainType(45, "ReportChtypimataTermatikonList", "Εκτύπωση Λίστας Χτυπημάτων Ωρομέτρησης");
        public static ReportDomainType DedoulevmenaList = _createProsopikoReportDomainType(50, "ReportDedoulevmenaList", "Εκτύπωση Λίστας Δεδουλευμένων");
        public static ReportDomainType AsimfoniesDedoulevmenonList = _createProsopikoReportDomainType(51, "ReportAsimfonionDedoulevmenonList", "Εκτύπωση Λίστας Ασυμφωνιών Δεδουλευμένων");
        public static ReportDomainType ParousiesApoDedoulevmenaImerologiaka = _createProsopikoReportDomainType(52, "ReportParousiesApoDedoulevmenaImerologiaka", "Εκτύπωση Παρουσιών από Δεδουλευμένα Ημερολογιακά");
        public static ReportDomainType ParousiesApoChtypimataList = _createProsopikoReportDomainType(55, "ReportParousiesApoChtypimataList", "Εκτύπωση Λίστας Παρουσιών από Χτυπήματα");
        public static ReportDomainType DedoulevmenaAnalysiAnaErgazomeno = _createProsopikoReportDomainType(56, "ReportDedoulevmenaAnalysiAnaErgazomeno", "Εκτύπωση Δεδουλευμένων Αναλυτικά ανά Εργαζόμενο");
        public static ReportDomainType DedoulevmenaAnaMonadaList = _createProsopikoReportDomainType(57, "ReportParousiesDedoulevmenonAnaMonadaList", "Εκτύπωση Λίστας Δεδουλευμένων Ανά Μονάδα");
        public static ReportDomainType ParousiesApoChtypimataSeSygkekrimeniOraList = _createProsopikoReportDomainType(58, "ReportParousiesApoChtypimataSeSygkekrimeniOraList", "Εκτύπωση Λίστας Παρουσιών σε Συγκεκριμέμη Ημέρα και Ώρα");
        public static ReportDomainType KartelaErgazomenou = _createProsopikoReportDomainType(60, "ReportKartelaErgazomenou", "Εκτύπωση Καρτέλας Εργαζομένου");
        public static ReportDomainType VevaiosiErgasiasErgazomenou = _createProsopikoReportDomainType(61, "ReportVevaiosiErgasiasErgazomenou", "Εκτύπωση Βεβαίωσης Εργασίας");
        public static ReportDomainType VevaiosiErgasiasErgazomenouMeOlesTisSymvaseis = _createProsopikoReportDomainType(62, "ReportVevaiosiErgasiasErgazomenouMeOlesTisSymvaseis", "Εκτύπωση Βεβαίωσης Εργασίας με όλες τις Συμβάσεις");
        public static ReportDomainType ListaErgazomenon = _createProsopikoReportDomainType(65, "ReportListaErgazomenon", "Εκτύπωση Λίστας Εργαζομένων");
        public static ReportDomainType ListaErgazomenonForExcel = _createProsopikoReportDomainType(66, "ReportListaErgazomenonForExcel", "Εξαγωγη Λίστας Εργαζομένων σε Excel");
        public static ReportDomainType ListaAnapirionErgazomenon = _createProsopikoReportDomainType(70, "ReportListaAnapirionErgazomenon", "Εκτύπωση Λίστας Αναπηριών Εργαζομένων");
        /// <summary>
        /// Ids jump from 70 to 200 here, so 71 to 199 are unused in this class. From this point
        /// they step by 10 up to 300, then end at 400.
        /// </summary>
        public static ReportDomainType DiapistotikiVathmouAtomiki = _createProsopikoReportDomainType(200, "ReportDiapistotikiVathmouAtomiki", "Διαπιστωτική Εκτυπωση Βαθμού");
        public static ReportDomainType DiapistotikiVathmouMaziki = _createProsopikoReportDomainType(210, "ReportDiapistotikiVathmouMaziki", "Μαζική Διαπιστωτική Εκτυπωση Βαθμού");
        public static ReportDomainType DiapistotikiMKAtomiki = _createProsopikoReportDomainType(220, "ReportDiapistotikiMKAtomiki", "Διαπιστωτική Εκτυπωση MK");
        public static ReportDomainType DiapistotikiMKMaziki = _createProsopikoReportDomainType(230, "ReportDiapistotikiMKMaziki", "Μαζική Διαπιστωτική Εκτυπωση MK");
        public static ReportDomainType ApofasiVathmouAtomiki = _createProsopikoReportDomainType(240, "ReportApofasiVathmouAtomiki", "Εκτυπωση Απόφασης Χορήγησης Βαθμού");
        public static ReportDomainType ApofasiVathmouMaziki = _createProsopikoReportDomainType(250, "ReportApofasiVathmouMaziki", "Μαζική Εκτυπωση Απόφασης Χορήγησης Βαθμού");
        public static ReportDomainType ApofasiMKAtomiki = _createProsopikoReportDomainType(260, "ReportApofasiMKAtomiki", "Εκτυπωση Απόφασης Χορήγησης MK");
        public static ReportDomainType ApofasiMKMaziki = _createProsopikoReportDomainType(270, "ReportApofasiMKMaziki", "Μαζική Εκτυπωση Απόφασης Χορήγησης MK");
        public static ReportDomainType ProagogesVathmouMaziki = _createProsopikoReportDomainType(280, "ReportProagogesVathmouMaziko", "Εκτυπωση Χορήγησης Βαθμών Υπαλλήλων (Προαγωγές)");
        public static ReportDomainType ProagogesVathmouProApofasisMaziki = _createProsopikoReportDomainType(290, "ReportProagogesVathmouProApofasisMaziko", "Εκτυπωση Προαγωγών Υπαλλήλων (προ Απόφασης)");
        public static ReportDomainType AtomikoDeltioKatataksis = _createProsopikoReportDomainType(300, "ReportAtomikoDeltioKatataksis", "Ατομικό Δελτίο Κατάταξης");
        public static ReportDomainType MoriodotisiDetail = _createProsopikoReportDomainType(400, "ReportMoriodotisiDetail", "Εκτύπωση Μοριοδότησης");

        /// <summary>
        /// Each constant holds the same text passed as the description for its matching field. For
        /// example, ReportAitisiAdeias and the third argument of AitisiAdeias are both "Εκτύπωση
        /// Αίτησης Αδείας". The two copies are separate literals, so editing one leaves the other
        /// unchanged. Being const, they are compile-time values that can appear in attribute
        /// arguments or switch cases. In the initializer only their names, not their values, are
        /// used as dictionary keys.
        /// </summary>
        public const string ReportTaldevelHeaderTemplate = "Template Επικεφαλίδας Εκπτυπωτικού";
        public const string ReportTaldevelFooterTemplate = "Template Υποσέλιδου Εκπτυπωτικού";
        public const string ReportAitisiAdeias = "Εκτύπωση Αίτησης Αδείας";
        public const string ReportApofasiAitisiAdeias = "Εκτύπωση Απόφασης Αίτησης Αδείας";
        public const string ReportApofasiAitisiAdeiasKanonikis = "Εκτύπωση Απόφασης Αίτησης Αδείας Κανονικής";
        public const string ReportListAitiseisAdeias = "Εκτύπωση Λίστας Αιτήσεων Αδείας";
        public const string ReportListAitiseisAdeiasYgeionomikisEpitropis = "Εκτύπωση Αιτήσεων Αδείας Υγειονομικής Επιτροπής";
        public const string ReportKatharaDiastimataAitiseonAdeias = "Εκτύπωση Καθαρών Διαστημάτων Αιτήσεων Αδείας";
        public const string ReportAitiseisAdeiasSumsAnaKatigoria = "Εκτύπωση Συνόλου Αδειών Ανά Είδος Αδείας";
        public const string ReportSynolaAitiseonAnaEidosAdeias = "Εκτύπωση Συνόλων Αιτήσεων Αδειών Ανά Είδος Αδείας";
        public const string ReportListSynolaAnarrotikonAdeion = "Εκτύπωση Συνόλων Αναρρωτικών Αδειών";
        public const string ReportOriaKaiYpoloipaEtousErgazomenouAnaEidosAdeias = "Εκτύπωση Ορίων και Υπολοίπων Έτους Εργαζομένου Ανά Είδος Αδείας";
        public const string ReportSygkentrotikiAdeionEtousAnaEidosAdeias = "Εκτύπωση Συγκεντρωτική Έτους Εργαζομένων Ανά Είδος Αδείας";
        public const string ReportYpiresiakesMetavolesErgazomenou = "Εκτύπωση Υπηρεσιακών Μεταβολών Εργαζομένου";
        public const string ReportListaErgazomenon = "Εκτύπωση Λίστας Εργαζομένων";
        public const string ReportKartelaErgazomenou = "Εκτύπωση Καρτέλας Εργαζομένου";
        public const string ReportVevaiosiErgasiasErgazomenou = "Εκτύπωση Βεβαίωσης Εργασίας";
        public const string ReportVevaiosiErgasiasErgazomenouMeOlesTisSymvaseis = "Εκτύπωση Βεβαίωσης Εργασίας με όλες τις Συμβάσεις";
        public const string ReportListaErgazomenonForExcel = "Εξαγωγη Λίστας Εργαζομένων σε Excel";
        public const string ReportListaAnapirionErgazomenon = "Εκτύπωση Λίστας Αναπηριών Εργαζομένων";
        public const string ReportChtypimataTermatikonList = "Εκτύπωση Λίστας Χτυπημάτων Ωρομέτρησης";
        public const string ReportDedoulevmenaList = "Εκτύπωση Λίστας Δεδουλευμένων";
        public const string ReportParousiesDedoulevmenonAnaMonadaList = "Εκτύπωση Λίστας Δεδουλευμένων Ανά Μονάδα";
        public const string ReportAsimfonionDedoulevmenonList = "Εκτύπωση Λίστας Ασυμφωνιών Δεδουλευμένων";
        public const string ReportParousiesApoDedoulevmenaImerologiaka = "Εκτύπωση Παρουσιών από Δεδουλευμένα Ημερολογιακά";
        public const string ReportParousiesApoChtypimataList = "Εκτύπωση Λίστας Παρουσιών από Χτυπήματα";
        public const string ReportParousiesApoChtypimataSeSygkekrimeniOraList = "Εκτύπωση Λίστας Παρουσιών σε Συγκεκριμέμη Ημέρα και Ώρα";
        public const string ReportDedoulevmenaAnalysiAnaErgazomeno = "Εκτύπωση Δεδουλευμένων Αναλυτικά ανά Εργαζόμενο";
        public const string ReportYpologismosErgazomenon = "Εκτύπωση Υπολογισμού Εργαζομένων";
        public const string ReportPinakaArchaiotitasYpologismou = "Εκτύπωση Πίνακα Αρχαιότητας";
        public const string ReportDiapistotikiVathmouAtomiki = "Διαπιστωτική Εκτυπωση Βαθμού";
        public const string ReportDiapistotikiVathmouMaziki = "Μαζική Διαπιστωτική Εκτυπωση Βαθμού";
        public const string ReportDiapistotikiMKAtomiki = "Διαπιστωτική Εκτυπωση MK";
        public const string ReportDiapistotikiMKMaziki = "Μαζική Διαπιστωτική Εκτυπωση MK";
        public const string ReportApofasiVathmouAtomiki = "Εκτυπωση Απόφασης Χορήγησης Βαθμού";
        public const string ReportApofasiVathmouMaziki = "Μαζική Εκτυπωση Απόφασης Χορήγησης Βαθμού";
        public const string ReportProagogesVathmouMaziko = "Εκτυπωση Χορήγησης Βαθμών Υπαλλήλων (Προαγωγές)";
        public const string ReportProagogesVathmouProApofasisMaziko = "Εκτυπωση Προαγωγών Υπαλλήλων (προ Απόφασης)";
        public const string ReportApofasiMKAtomiki = "Εκτυπωση Απόφασης Χορήγησης MK";
        public const string ReportApofasiMKMaziki = "Μαζική Εκτυπωση Απόφασης Χορήγησης MK";
        public const string ReportAtomikoDeltioKatataksis = "Ατομικό Δελτίο Κατάταξης";
        public const string ReportMoriodotisiDetail = "Εκτύπωση Μοριοδότησης";

        /// <summary>
        /// Must run before any code looks one of these reports up in TypesDictionary by key, since
        /// none of them are there until it does. A second call adds nothing new from this method,
        /// because TryAdd leaves an existing key untouched and its false result is ignored. For the
        /// same reason, a key already holding some other value silently keeps it.
        /// </summary>
        public static void InitializeProsopikoReportDomainTypes()
        {
            // Base entries go in first. Every add below uses TryAdd, so if the base had already
            // added one of these keys, the base's entry would stay and this class's report would
            // not be stored.
            InitializeOrganogrammaReportDomainTypes();
            
            // The key is nameof(the const), e.g. "ReportTaldevelHeaderTemplate", not the const's
            // Greek value. Renaming a constant therefore changes the lookup key, even though the
            // string value stays the same. Each key here matches the name passed to the factory
            // for the same report, so a report can be found by its own Name.
            TypesDictionary.TryAdd(nameof(ReportTaldevelHeaderTemplate), TaldevelHeaderTemplate);
            TypesDictionary.TryAdd(nameof(ReportTaldevelFooterTemplate), TaldevelFooterTemplate);
            TypesDictionary.TryAdd(nameof(ReportAitisiAdeias), AitisiAdeias);
            TypesDictionary.TryAdd(nameof(ReportApofasiAitisiAdeias), ApofasiAitisiAdeias);
            TypesDictionary.TryAdd(nameof(ReportApofasiAitisiAdeiasKanonikis), ApofasiAitisiAdeiasKanonikis);
            TypesDictionary.TryAdd(nameof(ReportListAitiseisAdeias), ListAitiseisAdeias);
            TypesDictionary.TryAdd(nameof(ReportListAitiseisAdeiasYgeionomikisEpitropis), ListAitiseisAdeiasYgeionomikisEpitropis);
            // The key comes from the constant, not the field: ListKatharaDiastimataAitiseonAdeias
            // is stored under "ReportKatharaDiastimataAitiseonAdeias", the same text as its
            // factory name. Here and in several later adds the field and constant names differ, so
            // renaming a field never changes a key.
            TypesDictionary.TryAdd(nameof(ReportKatharaDiastimataAitiseonAdeias), ListKatharaDiastimataAitiseonAdeias);
            TypesDictionary.TryAdd(nameof(ReportSynolaAitiseonAnaEidosAdeias), ListSynolaAitiseonAnaEidosAdeias);
            TypesDictionary.TryAdd(nameof(ReportListSynolaAnarrotikonAdeion), ListSynolaAnarrotikonAdeion);
            // AitiseisAdeiasSumsAnaEidosAdeias is stored under
            // "ReportAitiseisAdeiasSumsAnaKatigoria". A key built from the field's own name,
            // ending in AnaEidosAdeias, would not find it.
            TypesDictionary.TryAdd(nameof(ReportAitiseisAdeiasSumsAnaKatigoria), AitiseisAdeiasSumsAnaEidosAdeias);
            TypesDictionary.TryAdd(nameof(ReportOriaKaiYpoloipaEtousErgazomenouAnaEidosAdeias), OriaKaiYpoloipaEtousErgazomenouAnaEidosAdeias);
            TypesDictionary.TryAdd(nameof(ReportSygkentrotikiAdeionEtousAnaEidosAdeias), SygkentrotikiAdeionEtousAnaEidosAdeias);
            TypesDictionary.TryAdd(nameof(ReportYpologismosErgazomenon), YpologismosErgazomenon);
            TypesDictionary.TryAdd(nameof(ReportPinakaArchaiotitasYpologismou), PinakaArchaiotitasYpologismou);
            TypesDictionary.TryAdd(nameof(ReportYpiresiakesMetavolesErgazomenou), YpiresiakesMetavolesErgazomenou);
            TypesDictionary.TryAdd(nameof(ReportKartelaErgazomenou), KartelaErgazomenou);
            TypesDictionary.TryAdd(nameof(ReportVevaiosiErgasiasErgazomenou), VevaiosiErgasiasErgazomenou);
            TypesDictionary.TryAdd(nameof(ReportVevaiosiErgasiasErgazomenouMeOlesTisSymvaseis), VevaiosiErgasiasErgazomenouMeOlesTisSymvaseis);
            TypesDictionary.TryAdd(nameof(ReportListaErgazomenon), ListaErgazomenon);
            TypesDictionary.TryAdd(nameof(ReportListaErgazomenonForExcel), ListaErgazomenonForExcel);
            TypesDictionary.TryAdd(nameof(ReportListaAnapirionErgazomenon), ListaAnapirionErgazomenon);
            TypesDictionary.TryAdd(nameof(ReportChtypimataTermatikonList), ChtypimataTermatikonList);
            TypesDictionary.TryAdd(nameof(ReportDedoulevmenaList), DedoulevmenaList);
            // DedoulevmenaAnaMonadaList goes in under "ReportParousiesDedoulevmenonAnaMonadaList",
            // a key that shares little with the field name but matches the name given to the
            // factory.
            TypesDictionary.TryAdd(nameof(ReportParousiesDedoulevmenonAnaMonadaList), DedoulevmenaAnaMonadaList);
            TypesDictionary.TryAdd(nameof(ReportAsimfonionDedoulevmenonList), AsimfoniesDedoulevmenonList);
            TypesDictionary.TryAdd(nameof(ReportParousiesApoDedoulevmenaImerologiaka), ParousiesApoDedoulevmenaImerologiaka);
            TypesDictionary.TryAdd(nameof(ReportParousiesApoChtypimataList), ParousiesApoChtypimataList);
            TypesDictionary.TryAdd(nameof(ReportParousiesApoChtypimataSeSygkekrimeniOraList), ParousiesApoChtypimataSeSygkekrimeniOraList);
            TypesDictionary.TryAdd(nameof(ReportDedoulevmenaAnalysiAnaErgazomeno), DedoulevmenaAnalysiAnaErgazomeno);
            TypesDictionary.TryAdd(nameof(ReportDiapistotikiVathmouAtomiki), DiapistotikiVathmouAtomiki);
            TypesDictionary.TryAdd(nameof(ReportDiapistotikiVathmouMaziki), DiapistotikiVathmouMaziki);
            TypesDictionary.TryAdd(nameof(ReportDiapistotikiMKAtomiki), DiapistotikiMKAtomiki);
            TypesDictionary.TryAdd(nameof(ReportDiapistotikiMKMaziki), DiapistotikiMKMaziki);
            TypesDictionary.TryAdd(nameof(ReportApofasiVathmouAtomiki), ApofasiVathmouAtomiki);
            TypesDictionary.TryAdd(nameof(ReportApofasiVathmouMaziki), ApofasiVathmouMaziki);
            // The constant name ends in "Maziko" while the field ends in "Maziki". The key is
            // "ReportProagogesVathmouMaziko", matching the factory name rather than the field.
            TypesDictionary.TryAdd(nameof(ReportProagogesVathmouMaziko), ProagogesVathmouMaziki);
            TypesDictionary.TryAdd(nameof(ReportProagogesVathmouProApofasisMaziko), ProagogesVathmouProApofasisMaziki);
            TypesDictionary.TryAdd(nameof(ReportApofasiMKAtomiki), ApofasiMKAtomiki);
            TypesDictionary.TryAdd(nameof(ReportApofasiMKMaziki), ApofasiMKMaziki);
            // These two are added in the reverse of their declaration order. Keyed lookups are
            // unaffected, but enumeration order of a .NET dictionary is not defined, so nothing
            // should depend on the order entries were added.
            TypesDictionary.TryAdd(nameof(ReportMoriodotisiDetail), MoriodotisiDetail);
            TypesDictionary.TryAdd(nameof(ReportAtomikoDeltioKatataksis), AtomikoDeltioKatataksis);
        }

        /// <summary>
        /// Single factory for every field above. Callers choose the id, name, description and,
        /// optionally, the aforaAdeiologio flag, while the app and the fifth constructor argument
        /// are fixed. For example, the AitisiAdeias call becomes new ReportDomainType(5,
        /// "ReportAitisiAdeias", its description, HrApp.Prosopiko, false, true). Because all fields
        /// go through here, changing either fixed value changes it for every report in this class
        /// at once.
        /// </summary>
        private static ReportDomainType _createProsopikoReportDomainType(int id, string name, string description, bool aforaAdeiologio = false)
        {
            // Builds a new instance on each call. Each static field runs this once during type
            // initialization, so every field holds its own ReportDomainType.
            return new ReportDomainType(id, name, description, HrApp.Prosopiko, false, aforaAdeiologio);
        }
    }
}
