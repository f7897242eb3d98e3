/*
 * Declares this module's DmsDomainType instances and registers them by string key in the inherited
 * TypesDictionary. Each instance has a numeric code, a string key, a Greek label, a fourth string
 * and a flag. InitializeProsopikoDmsDomainTypes must run before lookups by key can find these
 * entries. It first runs the Organogramma initializer, then adds the thirty entries declared here.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Inherits TypesDictionary and InitializeOrganogrammaDmsDomainTypes from the base type, so
    /// both sets of types land in one static dictionary.
    /// </summary>
    public class ProsopikoDmsDomainTypes : AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes.OrganogrammaDmsDomainTypes
    {
        /// <summary>
        /// Codes run from 5 to 200, rising and distinct in declaration order, mostly multiples of
        /// five plus 41 and 106. The last argument is true for seven entries only, those coded 5,
        /// 10, 15, 20, 30, 35 and 55.
        /// </summary>
        public static DmsDomainType ElegchosGnisiotitas = new(5, "ElegchosGnisiotitas", "Έλεγχος Γνησιότητας", "ErgazomenosProsopiko", true);
        public static DmsDomainType Glossa = new(10, "GlossaErgazomenou", "Γλώσσα Εργαζομένου", "ErgazomenosProsopiko", true);
        public static DmsDomainType TitlosSpoudon = new(15, "TitlosSpoudonErgazomenou", "Τίτλος Σπουδών Εργαζομένου", "ErgazomenosProsopiko", true);
        public static DmsDomainType Epimorfosi = new(20, "EpimorfosiErgazomenou", "Επιμόρφωση Εργαζομένου", "ErgazomenosProsopiko", true);
        public static DmsDomainType Tautotita = new(30, "TautotitaErgazomenou", "Ταυτότητα Εργαζομένου", "ErgazomenosProsopiko", true);
        public static DmsDomainType PraktikoOrkomosias = new(35, "PraktikoOrkomosiasErgazomenou", "Πρακτικό Ορκωμοσίας Εργαζομένου", "ErgazomenosProsopiko", true);
        public static DmsDomainType Symvasi = new(40, "SymvasiErgazomenou", "Σύμβαση Εργαζομένου", "ErgazomenosProsopiko", false);
        /// <summary>
        /// Unlike every other entry, its fourth argument is SymvasiErgazomenou, the key of Symvasi
        /// above, rather than ErgazomenosProsopiko.
        /// </summary>
        public static DmsDomainType StoicheiaSymvasi = new(41, "StoicheiaSymvasis", "Στοιχεία Σύμβασης", "SymvasiErgazomenou", false);
        public static DmsDomainType Ypologismos = new(45, "YpologismosErgazomenou", "Υπολογισμός Εργαζομένου", "ErgazomenosProsopiko", false);
        public static DmsDomainType ProsopikaEggrafaErgazomenou = new(50, "ProsopikaEggrafaErgazomenou", "Προσωπικά Έγγραφα Εργαζομένου", "ErgazomenosProsopiko", false);
        public static DmsDomainType Deksiotita = new(55, "DeksiotitaErgazomenou", "Δεξιότητα Εργαζομένου", "ErgazomenosProsopiko", true);
        public static DmsDomainType Proipiresia = new(60, "ProipiresiaErgazomenou", "Προϋπηρεσία Εργαζομένου", "ErgazomenosProsopiko", false);
        public static DmsDomainType AnapiriaMelous = new(65, "AnapiriaMelous", "Αναπηρία Μέλους", "ErgazomenosProsopiko", false);
        public static DmsDomainType SpoudiMelous = new(70, "SpoudiMelous", "Σπουδή Μέλους", "ErgazomenosProsopiko", false);
        public static DmsDomainType ApofasiKlimakiou = new(75, "ApofasiKlimakiou", "Απόφαση Κλιμακίου", "ErgazomenosProsopiko", false);
        public static DmsDomainType ApofasiVathmou = new(80, "ApofasiVathmou", "Απόφαση Βαθμού", "ErgazomenosProsopiko", false);
        public static DmsDomainType Adeia = new(85, "Adeia", "Άδειες Εργαζομένου", "ErgazomenosProsopiko", false);
        public static DmsDomainType Entaksi = new(90, "EntaksiErgazomenou", "Εντάξεις Εργαζομένου", "ErgazomenosProsopiko", false);
        /// <summary>
        /// The field is named Apochorisi, but its key is ApospasiErgazomenou and registration uses
        /// that key, so lookups must use the key, not the field name.
        /// </summary>
        public static DmsDomainType Apochorisi = new(95, "ApospasiErgazomenou", "Αποχωρήσεις Εργαζομένου", "ErgazomenosProsopiko", false);
        public static DmsDomainType Metavoli = new(100, "MetavoliErgazomenou", "ΠΥΜ", "ErgazomenosProsopiko", false);
        public static DmsDomainType VevaiosiPraktitis = new(105, "VevaiosiPraktitis", "Βεβαίωση Πρακτικής Άσκησης Εργαζομένου", "ErgazomenosProsopiko", false);
        public static DmsDomainType AmoiviPoini = new(106, "AmoiviPoini", "Έγγραφα Ηθικής Αμοιβής / Ποινής", "ErgazomenosProsopiko", false);
        public static DmsDomainType Loipa = new(110, "LoipaEggrafa", "Λοιπά Έγγραφα Εργαζομένου", "ErgazomenosProsopiko", false);
        public static DmsDomainType Organogramma = new(115, "Organogramma", "Οργανόγραμμα", "ErgazomenosProsopiko", false);
        public static DmsDomainType Topothetisi = new(120, "Topothetisi", "Τοποθέτηση", "ErgazomenosProsopiko", false);
        public static DmsDomainType EggrafaMelous = new(125, "EggrafaMelous", "Έγραφφα Μέλους", "ErgazomenosProsopiko", false);
        public static DmsDomainType Dikastika = new(135, "Dikastika", "Δικαστικά", "ErgazomenosProsopiko", false);
        public static DmsDomainType Axiologisi = new(140, "Axiologisi", "Αξιολόγηση", "ErgazomenosProsopiko", false);
        public static DmsDomainType AnapiriaErgazomenou = new(145, "AnapiriaErgazomenou", "Αναπηρία Εργαζομένου", "ErgazomenosProsopiko", false);
        /// <summary>
        /// Misthodosia jumps to 200, leaving codes 150 to 195 unused by this list.
        /// </summary>
        public static DmsDomainType Misthodosia = new(200, "Misthodosia", "Μισθοδοσία", "ErgazomenosProsopiko", false);

        /// <summary>
        /// Registers each of the thirty fields under a key equal to its second constructor
        /// argument, so a lookup by that string returns the same static object.
        /// </summary>
        public static void InitializeProsopikoDmsDomainTypes()
        {
            // Runs first so the base entries are already present. Because TryAdd keeps an existing
            // value, a key already registered there is not replaced by the one added here.
            InitializeOrganogrammaDmsDomainTypes();

            // TryAdd returns false instead of throwing when the key exists, so the additions here
            // change nothing after the first run.
            TypesDictionary.TryAdd("ElegchosGnisiotitas", ElegchosGnisiotitas);
            TypesDictionary.TryAdd("GlossaErgazomenou", Glossa);
            TypesDictionary.TryAdd("TitlosSpoudonErgazomenou", TitlosSpoudon);
            TypesDictionary.TryAdd("EpimorfosiErgazomenou", Epimorfosi);
            TypesDictionary.TryAdd("TautotitaErgazomenou", Tautotita);
            TypesDictionary.TryAdd("PraktikoOrkomosiasErgazomenou", PraktikoOrkomosias);
            TypesDictionary.TryAdd("SymvasiErgazomenou", Symvasi);
            TypesDictionary.TryAdd("StoicheiaSymvasis", StoicheiaSymvasi);
            TypesDictionary.TryAdd("ProsopikaEggrafaErgazomenou", ProsopikaEggrafaErgazomenou);
            TypesDictionary.TryAdd("DeksiotitaErgazomenou", Deksiotita);
            TypesDictionary.TryAdd("ProipiresiaErgazomenou", Proipiresia);
            TypesDictionary.TryAdd("AnapiriaMelous", AnapiriaMelous);
            TypesDictionary.TryAdd("SpoudiMelous", SpoudiMelous);
            TypesDictionary.TryAdd("ApofasiKlimakiou", ApofasiKlimakiou);
            TypesDictionary.TryAdd("ApofasiVathmou", ApofasiVathmou);
            TypesDictionary.TryAdd("Adeia", Adeia);
            // Ypologismos is added here, after Adeia, rather than in declaration order; the order
            // of TryAdd calls matters only when two calls share a key.
            TypesDictionary.TryAdd("YpologismosErgazomenou", Ypologismos);
            TypesDictionary.TryAdd("EntaksiErgazomenou", Entaksi);
            TypesDictionary.TryAdd("ApospasiErgazomenou", Apochorisi);
            TypesDictionary.TryAdd("MetavoliErgazomenou", Metavoli);
            TypesDictionary.TryAdd("VevaiosiPraktitis", VevaiosiPraktitis);
            TypesDictionary.TryAdd("AmoiviPoini", AmoiviPoini);
            TypesDictionary.TryAdd("LoipaEggrafa", Loipa);
            TypesDictionary.TryAdd("Organogramma", Organogramma);
            TypesDictionary.TryAdd("Topothetisi", Topothetisi);
            TypesDictionary.TryAdd("EggrafaMelous", EggrafaMelous);
            TypesDictionary.TryAdd("Dikastika", Dikastika);
            TypesDictionary.TryAdd("Axiologisi", Axiologisi);
            TypesDictionary.TryAdd("AnapiriaErgazomenou", AnapiriaErgazomenou);
            TypesDictionary.TryAdd("Misthodosia", Misthodosia);
        }
    }
}
