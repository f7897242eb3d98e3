/*
 * Defines the payroll data model's status and option enums. They cover attendance locking,
 * deduction and retroactive calculation modes, financial and APD states, loans, parameter types
 * and payroll run states. Each member carries a Greek text label in its Description attribute.
 * Most members have explicit numbers, so values stay fixed when members move.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    /// <summary>
    /// Attendance sheet lock state runs from none (1) through partial (2) to fully locked (3);
    /// there is no zero member, so a default-initialized field holds an undefined value.
    /// </summary>
    public enum KatastasiKleidomatosParousiologiou
    {
        [Description("Κανένα Κλειδωμένο")]
        Kanena = 1,
        [Description("Μερικώς Κλειδωμένο")]
        Merikos = 2,
        [Description("Κλειδωμένο")]
        Kleidomenos = 3,
    }

    /// <summary>
    /// Chooses which deductions a calculation uses: those of the initial calculation, the current
    /// ones, or those computed at payment time.
    /// </summary>
    public enum TroposYpologismouKratiseon
    {
        [Description("Κρατήσεις Αρχικού Υπολογισμού")]
        KratisisArchikouYpologismou = 1,
        [Description("Τρέχουσες Κρατήσεις")]
        TrexousesKratisis = 2,
        [Description("Υπολογισμός κατα την Πληρωμή")]
        YpologismosKataTinPliromi = 3
    }

    /// <summary>
    /// Per-employee attendance state; the values jump from 1 to 4, so 2 and 3 are not defined
    /// members and Enum.IsDefined rejects them.
    /// </summary>
    public enum KatastasiParousiologioErgazomenos
    {
        [Description("Νέα")]
        Nea = 1,
        [Description("Σφάλμα")]
        Sfalma = 4,
        [Description("Κλειδωμένος")]
        Kleidomenos = 5,
        [Description("Απολογιστικά Κλειστό")]
        APOLOGISTIKA_KLEISTO = 6,
    }

    /// <summary>
    /// Where the retroactive payment percentage is applied: to the retroactive items, to the
    /// matching regular payroll item, to the regular gross earnings total, or to the regular net
    /// payable.
    /// </summary>
    public enum TroposYpologismouPosostouDosisAnadromikon
    {
        [Description("Στα Αναδρομικά")]
        StοicheioAnadromikon = 1,
        [Description("Στην Αντίστοιχο στοιχείο τακτικής μισθοδοσίας")]
        StoicheioTaktikisMisthodosias = 2,
        [Description("Σύνολο αποδοχών τακτικής μισθοδοσίας")]
        SynoloApochonTaktikisMisthodosias = 3,
        [Description("Πληρωτέο τακτικής μισθοδοσίας")]
        PliroteoTaktikisMisthodosias = 4
    }

    /// <summary>
    /// Work-hour calculation modes start at 3: by weekday breakdown, from the staff schedule, or
    /// without hours.
    /// </summary>
    public enum TroposYpologismouOronErgasias
    {
        [Description("Ανάλυση ανά Ημέρα Εβδομάδας")]
        EvdomadiaiaΑnalysi = 3,
        [Description("Ωράριο Εφαρμογής Προσωπικού")]
        ApoOrarioProsopikou = 4,
        [Description("Υπογισμός χωρίς ώρες")]
        YpogismosChorisOres = 5
    }

    /// <summary>
    /// Whether financial data has not been sent, has been sent, or has been sent for settlement.
    /// </summary>
    public enum KatastasiOikonomiki
    {
        [Description("Δεν έχουν σταλεί οικονομική")]
        DenEchounStalei = 1,
        [Description("Έχουν σταλεί οικονομική")]
        EchounStalei = 2,
        [Description("Έχουν σταλεί οικονομική για εξόφληση")]
        EchounStaleiGiaExoflisi = 3
    }

    /// <summary>
    /// APD link state, where 1 means linked to a file and 2 means not linked.
    /// </summary>
    public enum KatastasiApd
    {
        [Description("Έχουν Συσχετιστεί με Αρχειο")]
        EchounSysxetisteiMeArcheio = 1,
        [Description("Δεν Έχουν Συσχετιστεί με Αρχειο")]
        DenEchounSysxetisteiMeArcheio = 2
    }

    /// <summary>
    /// Retroactive calculation state per employee: calculated, not calculated, error or locked.
    /// </summary>
    public enum KatastasiYpologismouArnadromikonErgazomenou
    {
        [Description("Έχει Υπολογιστεί")]
        EcheiYpologistei = 1,
        [Description("Δεν Έχει Υπολογιστεί")]
        DenEcheiYpologistei = 2,
        [Description("Έχει Σφάλμα")]
        EcheiSfalma = 3,
        [Description("Κλειδωμένο")]
        Kleidomeno = 4
    }

    /// <summary>
    /// Bit flags for attendance data kinds, so one value can hold several: Apousias | Yperorion is
    /// 1 + 8 = 9. Tipota (0) means none, and HasFlag(Tipota) is true for every value.
    /// </summary>
    [Flags]
    public enum ParousiologioEidosDedomenon
    {
        [Description("Τίποτα")]
        Tipota = 0,
        [Description("Δεδομένα Απουσίας")]
        Apousias = 1 << 0,
        [Description("Δεδομένα Απεργίας")]
        Apergias = 1 << 1,
        [Description("Δεδομένα Ασθένειας")]
        Astheneias = 1 << 2,
        [Description("Δεδομένα Υπερωριών")]
        Yperorion = 1 << 3,
        [Description("Προς Χρήση")]
        ProsXrisi = 1 << 4
    }

    /// <summary>
    /// Attendance sheet usage state, starting at 0 for new, then unused, partly used and fully
    /// used.
    /// </summary>
    public enum KatastasiParousiologio
    {
        [Description("Νέο")]
        Neo = 0,
        [Description("Μη Χρησιμοποιημένο")]
        MiXrisimopoiimeno = 1,
        [Description("Μερικώς Χρησιμοποιημένο")]
        MerikosXrisimopoiimeno = 2,
        [Description("Πλήρως Χρησιμοποιημένο")]
        PlirosXrisimopoiimeno = 3
    }

    /// <summary>
    /// How overtime is used: not at all (0), as time off, or paid in payroll.
    /// </summary>
    public enum TroposXrisisYperorion
    {
        [Description("Κανένας")]
        Kanenas = 0,
        [Description("Χρήση σε Ρεπό")]
        XrisiSeRepo = 1,
        [Description("Χρήση σε Μισθοδοσία")]
        XrisiSeMisthodosia = 2
    }

    /// <summary>
    /// Origin of DAYK employee records; the values skip 3, going from 2 to 4.
    /// </summary>
    public enum DaykErgazomenosEggrafesPigi
    {
        [Description("Άγνωστο")]
        Agnosto = 0,
        [Description("Υπολογισμένο απο Πρότυπο")]
        NeoYpologismoProtypa = 1,
        [Description("Εισαγωγή απο Excel")]
        EisagogiExcel = 2,
        [Description("Απο Υπάρχοντες Υπολογισμούς")]
        YparxontesYpologismous = 4,
        [Description("Απο Υπάρχοντες Υπολογισμούς Αναδρομικών")]
        YparxontesYpologismousAnadromikon = 5
    }

    /// <summary>
    /// Employee payroll calculation state; unlike the retroactive variant, 4 means sent and locked
    /// moves to 5.
    /// </summary>
    public enum KatastasiYpologismouErgazomenou
    {
        [Description("Έχει Υπολογιστεί")]
        EcheiYpologistei = 1,
        [Description("Δεν Έχει Υπολογιστεί")]
        DenEcheiYpologistei = 2,
        [Description("Έχει Σφάλμα")]
        EcheiSfalma = 3,
        [Description("Απεσταλμένα")]
        Apostalenta = 4,
        [Description("Κλειδωμένο")]
        Kleidomeno = 5
    }

    /// <summary>
    /// FMY period: monthly, yearly or settlement.
    /// </summary>
    public enum PeriodosKatastasisFmy
    {
        [Description("Μηνιαία")]
        Miniaia = 1,
        [Description("Ετήσια")]
        Etisia = 2,
        [Description("Εκκαθάρισης")]
        ekkathariseos = 3
    }

    /// <summary>
    /// FMY file kind: a salary or pension certificate, or a certificate of dividend, interest and
    /// royalty income.
    /// </summary>
    public enum EidosArcheiouFmy
    {
        [Description("Βεβαίωση Αποδοχών ή Συντάξεων")]
        VevaiosiApodoxonSintakseon = 1,
        [Description("Βεβαίωση εισοδημάτων από μερίσματα, τόκους, δικαιώματα")]
        VevaiosiEisodimaton = 2
    }

    /// <summary>
    /// Whether gross must equal net plus deductions in FMY figures, or may differ.
    /// </summary>
    public enum KatastasiFmySymfoniaPoson
    {
        [Description("Να συμφωνούν τα Μικτά με το άθροισμα των Καθαρών και των Κρατήσεων")]
        NaSymfonoynTaMiktaMeToAthroisma = 1,
        [Description("Να μην συμφωνούν τα Μικτά με το άθροισμα των Καθαρών και των Κρατήσεων")]
        NaMinSymfonoynTaMiktaMeToAthroisma = 2
    }

    /// <summary>
    /// Source of the base salary: a pay scale, or entered freely.
    /// </summary>
    public enum ProelefsiVasikouMisthou
    {
        [Description("Απο κλιμάκια")]
        Klimakio = 1,
        [Description("Ελεύθερος")]
        Eleftheros = 2
    }

    /// <summary>
    /// Cash fund print layouts; only 1 and 4 are defined.
    /// </summary>
    public enum ProvoliEktyposisGiaTameia
    {
        [Description("Σύνολα ΜΚ Συνοπτικά")]
        TameioSynoptika = 1,
        [Description("Σύνολα Αναλυτικά ανά Υπάλληλο")]
        TameioAnalytikaAnaYpallilo = 4
    }

    /// <summary>
    /// Retroactive employee state, from new through calculated to partly and fully paid off, plus
    /// an error state and a split state.
    /// </summary>
    public enum KatastasiAnadromikouErgazomenou
    {
        [Description("Νέο")]
        Neo = 1,
        [Description("Σφάλμα")]
        Sfalma = 2,
        [Description("Υπολογισμένο")]
        Ypologismeno = 3,
        [Description("Μερικώς εξοφλημένο")]
        MerikosEksoflimeno = 4,
        [Description("Εξοφλημένο")]
        Eksoflimeno = 5,
        [Description("Χωρίζει")]
        Xorizei = 6
    }

    /// <summary>
    /// Step-wise state of a retroactive calculation, from the initial step (0) through employee and
    /// item selection and validation to completion, with open, error and paid states.
    /// </summary>
    public enum KatastasiYpologismouAnadromikou
    {
        [Description("Αρχικό Βήμα")]
        ArchikoVima = 0,
        [Description("Επιλογή Εργαζομένων")]
        EpilogiErgazomenon = 1,
        [Description("Επιλογή Στοιχείων")]
        EpilogiStoicheion = 2,
        [Description("Ολοκληρωμένος Υπολογισμός")]
        OlokliromenosYpologismos = 3,
        [Description("Ανακτήθηκαν εργαζόμενοι")]
        AnaktithikanErgazomenoi = 4,
        [Description("Επικυρώθηκαν εργαζόμενοι")]
        EpikyrothikanErgazomenoi = 5,
        [Description("Επικυρώθηκαν στοιχεία")]
        EpikyrothikanStoicheia = 6,
        [Description("Ανοιχτό")]
        Anoichto = 7,
        [Description("Σφάλμα")]
        Error = 8,
        [Description("Πληρώθηκε")]
        Paid = 9
    }

    /// <summary>
    /// Loan state: active or inactive.
    /// </summary>
    public enum KatastasiDaneiou
    {
        [Description("Ενεργό")]
        Energo = 1,
        [Description("Ανενεργό")]
        Anenergo = 2
    }

    /// <summary>
    /// Kinds of calculation parameter: payroll item type, group and item, then taxable earnings and
    /// deductions and strike data, then employee attributes such as code, contract type and
    /// contribution classes.
    /// </summary>
    public enum TyposParametrouYpologismou
    {
        [Description("Τύπος Στοιχείου Μισθοδοσίας")]
        TyposStoicheiou = 1,
        [Description("Ομάδα Στοιχείου Μισθοδοσίας")]
        OmadaStoicheiou = 2,
        [Description("Στοιχείο Μισθοδοσίας")]
        Stoicheio = 3,
        [Description("Φορολογητέες Αποδοχές")]
        ForologiteesApodoches = 4,
        [Description("Φορολογητέες Κρατήσεις")]
        ForologiteesKratiseis = 5,
        [Description("Αποδοχές Απεργίας")]
        ApodochesApergias = 6,
        [Description("Εργοδοτικές Απεργίας")]
        ErgodotikesApergias = 7,
        [Description("Ημέρες Απεργίας")]
        ImeresApergias = 8,
        [Description("Λεπτά Απεργίας")]
        LeptaApergias = 9,
        [Description("Κωδικός εργαζομένου")]
        KodikosErgazomenou = 10,
        [Description("Παλαιός ασφαλισμένος")]
        PalaiosAsfalismenos = 11,
        [Description("Ειδος Σύμβασης")]
        EidosSymvasis = 12,
        [Description("Τύπος υπολογισμού")]
        TyposYpologismou = 13,
        [Description("Κλάση αφαλιστικών εισφορών επικουρικού")]
        KlasiEisforonEpikourikou = 14,
        [Description("Κλάση αφαλιστικών εισφορών πρόνοιας")]
        KlasiEisforonPronoias = 15
    }

    /// <summary>
    /// Payroll calculation run states numbered 1 to 36 without gaps, spanning new, in progress,
    /// completed, error, locked, queued, sent, archived and approved among others. The numbers are
    /// explicit, so new members belong at the end to keep existing values unchanged.
    /// </summary>
    public enum KatastasiYpologismouMisthodosias
    {
        [Description("Νέος")]
        Neos = 1,
        [Description("Σε Υπολογισμό")]
        SeYpologismo = 2,
        [Description("Ολοκληρώθηκε")]
        Oloklirothike = 3,
        [Description("Σφάλμα")]
        Sfalma = 4,
        [Description("Κλειδωμένος")]
        Kleidomenos = 5,
        [Description("Μερικώς υπολογισμένος")]
        MerikosYpologismenos = 6,
        [Description("Σε Επεξεργασία")]
        SeEpexergasia = 7,
        [Description("Σε Αναμονή")]
        SeAnamoni = 8,
        [Description("Αποτυχία")]
        apotyxialithos = 9,
        [Description("Ακυρωτέο")]
        Akiroteo = 10,
        [Description("Ανοικτό")]
        Anoikto = 11,
        [Description("Αντιγράφεται")]
        Antigrafetai = 12,
        [Description("Απέτυχε")]
        Apetyxe = 13,
        [Description("Απομακρυσμένο υπολογισμού")]
        ApomakrismenoYpologismou = 14,
        [Description("Απεσταλμένο")]
        Apostalmeno = 15,
        [Description("Αρχειοθετήθηκε")]
        Arxeiothetithike = 16,
        [Description("Διαγράφεται")]
        Diagramizetai = 17,
        [Description("Επικυρώθηκε το οργανόγραμμα")]
        EpikyrothikanOrganogramma = 18,
        [Description("Επιστροφή φόρμας")]
        EpistrofaForminga = 19,
        [Description("Εργαζόμενοι αποχωρημένοι")]
        ErgazomenoiApoxwrimsenoi = 20,
        [Description("Εργαζόμενοι με λάθος")]
        ErgazomenoiMeFilenadaLathos = 21,
        [Description("Η φόρμα κληρώθηκε")]
        FormingaKliraothike = 22,
        [Description("Λειτουργούν")]
        Leitourgoun = 23,
        [Description("Οργανόγραμμα αποχωρημένων")]
        OrganogrammaApoxwrisimenwn = 24,
        [Description("Οριστικοποιημένη")]
        Oristikopoiimeni = 25,
        [Description("Πληρωθέν")]
        Plirothen = 26,
        [Description("Πριν την επαλήθευση")]
        PrinEpalitheysi = 27,
        [Description("Πρόβλημα")]
        Problima = 28,
        [Description("Προσωρινό")]
        Prosorino = 29,
        [Description("Πρόχειρος υπολογισμός")]
        ProxeirosYpologismos = 30,
        [Description("Τελικό")]
        Teliko = 31,
        [Description("Αρχειοθετήθηκε η ανάκληση")]
        YpologismosArxeiothetithikeAnakliMisthodosias = 32,
        [Description("Μαζικός υπολογισμός")]
        YpologismosMazi = 33,
        [Description("Υστεροφόρηση")]
        Ysteroforisi = 34,
        [Description("Εγκεκριμένος")]
        ΕΓΚΕΚΡΙΜΕΝΟΣ = 35,
        [Description("Αναθέσιμο - Διανεμημένο")]
        AnathesimoDianemimeni = 36
    }
}
