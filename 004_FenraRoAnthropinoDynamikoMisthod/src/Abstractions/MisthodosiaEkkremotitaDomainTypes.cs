/*
 * Defines the payroll app's three EkkremotitaDomainType entries and registers them after the
 * parent app's ones. Each entry is a static instance built from an id, a Greek display-name
 * constant, a Greek description, an end-user HTML description and HrApp.Misthodosia. An object
 * initializer then gives it one supported action, setting its title, icon, response type, kind and
 * component. Static initializers build the instances when the class is first used;
 * InitializeMisthodosiaEkkremotitaDomainTypes only adds them to the shared dictionary.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;

/// <summary>
/// Derives from the parent app's class, so the parent's static members are also reachable through
/// this class name.
/// </summary>
public class MisthodosiaEkkremotitaDomainTypes : ProsopikoEkkremotitaDomainTypes
{
    /// <summary>
    /// The display-name constants are public so other code can match a type or action by its
    /// visible Greek text; the name argument passed below is this constant, not the Latin field
    /// name.
    /// </summary>
    public const string KlimakiaProsEnergopoiisiEkkremotitaName = "Κλιμάκια Προς Ενεργοποίηση";
    public const string EnergopoiisiKlimakionActionName = "Ενεργοποίηση Κλιμακίων";
    /// <summary>
    /// Id 1000 does not clash with id 1000 in other categories because each category has its own
    /// DomainTypesCollection dictionary. The fourth argument is HTML that describes the look-back
    /// window as three times the configured days, with the multiplication shown in a code element.
    /// </summary>
    public static EkkremotitaDomainType KlimakiaProsEnergopoiisi = new EkkremotitaDomainType(1000,
                                                                       KlimakiaProsEnergopoiisiEkkremotitaName,
                                                                       "Αποφάσεις Κλιμακίων που δεν έχει ενεργοποιηθεί το 'Χρήση στη Μισθοδοσία'",
                                                                        "<p>\r\n                Ελέγχει Αποφάσεις Κλιμακίων που δεν έχει ενεργοποιηθεί το 'Χρήση στη Μισθοδοσία' από τις προηγούμενες ημέρες που έχουμε Ρυθμίσει οτι θα ψαχνουμε για Εκκρεμότητες επί 3, έως και την Ημ/νία Ελέγχου, \r\n                με βάση το πεδίο <b>\"Ημ.Απόφασης\"</b>.\r\n                <br /><br />\r\n                <b>Παράδειγμα:</b> Εαν η Ημ/νία Ελέγχου Εκκρεμοτήτων είναι 1/6/2022 και οι Ημέρες που έχουμε ρυθμίσει να ψαχνουμε στις Εκκρεμότητες είναι 30, θα ψάξει <code>3 * 30</code> ημέρες πριν, δηλαδή θα \r\n                ελέγξει από 1/3/2022 εώς 1/6/2022, ποιες Αποφάσεις δεν έχουν ενεργοποιηθεί με βάση το πεδίο <b>\"Ημ.Απόφασης\"</b>.\r\n                </p>",
                                                                       HrApp.Misthodosia) // NOTE: App should be Misthodosia
                                                                       {
                                                                        SupportedEnergies = new List<EnergeiaEkkremotitas> {
                                                                            new EnergeiaEkkremotitas{
                                                                                // This title is a literal with the same text as
                                                                                // EnergopoiisiKlimakionActionName rather than a
                                                                                // reference to it, so editing that constant does not
                                                                                // change this title; the other two types reference
                                                                                // their constants.
                                                                                Titlos = "Ενεργοποίηση Κλιμακίων",
                                                                                Icon = "fas fa-bolt",
                                                                                ResponseType = nameof(EkkremotitaActionResponseMeErgazomenous),
                                                                                Typos = EnergiaEkkremotitasType.KanonikoPathos,
                                                                                Component = EnergiaEkkremotitasComponents.EkkremotitaActionResponseMeErgazomenous
                                                                            }
                                                                        }
                                                                       };


    /// <summary>
    /// Display name for the Misthodosia variant; it differs from
    /// ParousiologiaAnadromikonProsXrisiEkkremotitaName, while both variants' action names have
    /// identical text.
    /// </summary>
    public const string ParousiologiaMisthodosiasProsXrisiEkkremotitaName = "Παρουσιολόγια προς Χρήση σε Μισθοδοσία";
    /// <summary>
    /// Same text as ParousiologiaAnadromikonProsXrisiActionName, so matching an action by title
    /// alone cannot tell these two types apart.
    /// </summary>
    public const string ParousiologiaMisthodosiasProsXrisiActionName= "Χρήση Παρουσιολογίων";
    /// <summary>
    /// Passes an empty end-user description, unlike KlimakiaProsEnergopoiisi; the ids 1000, 1100
    /// and 1200 are distinct within this class.
    /// </summary>
    public static EkkremotitaDomainType ParousiologiaMisthodosiasProsXrisi = new EkkremotitaDomainType(1100,
                                                                       ParousiologiaMisthodosiasProsXrisiEkkremotitaName,
                                                                       "Παρουσιολόγια με Δεδομένα που μπορούν να χρησιμοποιηθούν σε Μισθοδοσία αλλά δεν έχουν χρησιμοποιηθεί ακόμη",
                                                                       "", // Do not want user to edit End-User description
                                                                       HrApp.Misthodosia) // NOTE: App should be Misthodosia
                                                                       {
                                                                        SupportedEnergies = new List<EnergeiaEkkremotitas> {
                                                                            new EnergeiaEkkremotitas{
                                                                                // Referencing the constant keeps the action title
                                                                                // and ParousiologiaMisthodosiasProsXrisiActionName
                                                                                // in step. ResponseType is the nameof string of
                                                                                // EkkremotitaActionResponseMeErgazomenous, matching
                                                                                // the Component value of the same name; all three
                                                                                // types share this pairing and the bolt icon.
                                                                                Titlos = ParousiologiaMisthodosiasProsXrisiActionName,
                                                                                Icon = "fas fa-bolt",
                                                                                ResponseType = nameof(EkkremotitaActionResponseMeErgazomenous),
                                                                                Typos = EnergiaEkkremotitasType.KanonikoPathos,
                                                                                Component = EnergiaEkkremotitasComponents.EkkremotitaActionResponseMeErgazomenous
                                                                            }
                                                                        }
                                                                       };


    public const string ParousiologiaAnadromikonProsXrisiEkkremotitaName = "Παρουσιολόγια προς Χρήση σε Αναδρομικά";
    public const string ParousiologiaAnadromikonProsXrisiActionName= "Χρήση Παρουσιολογίων";
    /// <summary>
    /// Mirrors ParousiologiaMisthodosiasProsXrisi except for its id, display name and long
    /// description.
    /// </summary>
    public static EkkremotitaDomainType ParousiologiaAnadromikonProsXrisi = new EkkremotitaDomainType(1200,
                                                                       ParousiologiaAnadromikonProsXrisiEkkremotitaName,
                                                                       "Παρουσιολόγια με Δεδομένα που μπορούν να χρησιμοποιηθούν σε Αναδρομικά αλλά δεν έχουν χρησιμοποιηθεί ακόμη",
                                                                       "", // Do not want user to edit End-User description
                                                                       HrApp.Misthodosia) // NOTE: App should be Misthodosia
                                                                       {
                                                                        SupportedEnergies = new List<EnergeiaEkkremotitas> {
                                                                            new EnergeiaEkkremotitas{
                                                                                Titlos = ParousiologiaAnadromikonProsXrisiActionName,
                                                                                Icon = "fas fa-bolt",
                                                                                ResponseType = nameof(EkkremotitaActionResponseMeErgazomenous),
                                                                                Typos = EnergiaEkkremotitasType.KanonikoPathos,
                                                                                Component = EnergiaEkkremotitasComponents.EkkremotitaActionResponseMeErgazomenous
                                                                            }
                                                                        }
                                                                       };

    /// <summary>
    /// The keys added here are the Latin field names, so a lookup in TypesDictionary must use, for
    /// example, "KlimakiaProsEnergopoiisi" and not the Greek display-name constant.
    /// </summary>
    public static void InitializeMisthodosiaEkkremotitaDomainTypes()
    {
        // Pre-requisite: The parent Types need to be initialized first, because their TypesDictionary needs to be initialized
        // otherwise the Types we defined above here will not be fully added.
        ProsopikoEkkremotitaDomainTypes.InitializeProsopikoEkkremotitaDomainTypes();

        //Now add the Types declared for this App
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("KlimakiaProsEnergopoiisi", KlimakiaProsEnergopoiisi);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ParousiologiaMisthodosiasProsXrisi", ParousiologiaMisthodosiasProsXrisi);
        // TryAdd leaves an existing entry under the same key in place, so calling this method more
        // than once does not replace these instances.
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ParousiologiaAnadromikonProsXrisi", ParousiologiaAnadromikonProsXrisi);
    }
}
