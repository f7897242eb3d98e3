/*
 * Defines the personnel app's pending-item types as static EkkremotitaDomainType instances and
 * registers them into the shared DomainTypesCollection<EkkremotitaDomainType>. Each instance gets
 * a numeric id, a name taken from the constants, a description and an HrApp value. It also gets a
 * single action with a bolt icon, type KlisiApoDB and the ProsopikoErgazomenoiXorisTopothetisi
 * component. The static fields are built before any static member of the class is first used, so
 * they already exist when InitializeProsopikoEkkremotitaDomainTypes runs. That method first
 * delegates to the inherited organogramma initializer and then adds the nine types defined here
 * under string keys.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

/// <summary>
/// Deriving from OrganogrammaEkkremotitaDomainTypes gives access to
/// InitializeOrganogrammaEkkremotitaDomainTypes, which the initializer below calls before
/// registering its own types.
/// </summary>
public class ProsopikoEkkremotitaDomainTypes : OrganogrammaEkkremotitaDomainTypes
{
    /// <summary>
    /// Each pending-item type has a name constant and an action-title constant. Seven of the nine
    /// action titles hold the same text, so changing one of them leaves the others as they were.
    /// </summary>
    public const string ErgazomenoiXorisTopothetisiEkkremotitaName = "Εργαζόμενοι Χωρίς Τοποθέτηση";
    public const string ErgazomenoiXorisTopothetisiProvoliActionName = "Προβολή Εργαζομένων";

    public const string ErgazomenoiXorisOrarioEkkremotitaName = "Εργαζόμενοι Χωρίς Ωράριο";
    public const string ErgazomenoiXorisOrarioProvoliActionName= "Προβολή Εργαζομένων";

    /// <summary>
    /// The E3 and E7 names are short codes used directly as type names, and their action titles
    /// each have distinct text instead of the title shared by the other seven.
    /// </summary>
    public const string E3EkkremotitaName = "E3";
    public const string E3DimiourgiaArcheiouErganiActionName= "Δημιουργία Αρχείου Ε3";

    public const string E7EkkremotitaName = "E7";
    public const string E7DimiourgiaArcheiouErganiActionName = "Δημιουργία Αρχείου Ε7";

    public const string ErgazomenoiMeAllagiKlimakiouEkkremotitaName = "Εργαζόμενοι με αλλαγή Κλιμακίου";
    public const string ErgazomenoiMeAllagiKlimakiouActionName = "Προβολή Εργαζομένων";

    public const string ErgazomenoiMeLiksiAnapiriasEkkremotitaName = "Λήξη Αναπηρίας Εργαζομένων";
    public const string ErgazomenoiMeLiksiAnapiriasActionName = "Προβολή Εργαζομένων";

    public const string ErgazomenoiXorisKladologioEkkremotitaName = "Εργαζόμενοι χωρίς Κλαδολόγιο 2023";
    public const string ErgazomenoiXorisKladologioActionName = "Προβολή Εργαζομένων";

    public const string ErgazomenoiSeSintaxiodotisiEkkremotitaName = "Εργαζόμενοι προς συνταξιοδότηση";
    public const string ErgazomenoiSeSintaxiodotisiActionName = "Προβολή Εργαζομένων";

    public const string ErgazomenoiPouPrepeiNaMonimopoiithounEkkremotitaName = "Εργαζόμενοι πρός μονιμοποίηση";
    public const string ErgazomenoiPouPrepeiNaMonimopoiithounActionName = "Προβολή Εργαζομένων";


	/// <summary>
	/// The first constructor argument is the numeric id. Across the nine types here it takes the
	/// values 1, 2, 5, 10, 51, 100, 120, 110 and 130, all distinct and not in declaration order.
	/// </summary>
	public static EkkremotitaDomainType ErgazomenoiXorisTopothetisi = new EkkremotitaDomainType(
        1,
        ErgazomenoiXorisTopothetisiEkkremotitaName,
        "Πρέπει να είναι τοποθετημένοι για τα δικαιώματα στις άδειες, ωρομέτρηση κτλ.",
        "",
        HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                // Every action in this file is configured identically apart from its title: same
                // icon, KlisiApoDB type and ProsopikoErgazomenoiXorisTopothetisi component, so
                // this block is the pattern the others repeat.
                Titlos = ErgazomenoiXorisTopothetisiProvoliActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };

    /// <summary>
    /// Uses the same action component as ErgazomenoiXorisTopothetisi. Only the id, name,
    /// description and title constant set the two apart.
    /// </summary>
    public static EkkremotitaDomainType ErgazomenoiXorisOrario = new EkkremotitaDomainType(
        2,
        ErgazomenoiXorisOrarioEkkremotitaName,
        "Πρέπει να έχουν δηλωμένο ωράριο για να γνωρίζουμε πότε εργάζονται για την ωρομέτρηση, στις άδειες  κτλ.",
		"",
        HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                Titlos = ErgazomenoiXorisOrarioProvoliActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };

    /// <summary>
    /// Id 5. Its action title comes from a constant with its own text, unlike most types here.
    /// </summary>
    public static EkkremotitaDomainType ErgazomenoiE3 = new EkkremotitaDomainType(
        5,
        E3EkkremotitaName,
       	"Εργαζόμενοι Χωρίς Αναγγελία Έναρξης Εργασίας",
		"",
		HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                Titlos = E3DimiourgiaArcheiouErganiActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };


    public static EkkremotitaDomainType ErgazomenoiE7 = new EkkremotitaDomainType(
       10,
       E7EkkremotitaName,
       "Εργαζόμενοι Χωρίς Αναγγελία Λήξης Εργασίας",
       "",
       HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
           new EnergeiaEkkremotitas()
           {
               Titlos = E7DimiourgiaArcheiouErganiActionName,
               Icon = "fas fa-bolt",
               Typos = EnergiaEkkremotitasType.KlisiApoDB,
               Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
           }
        }
    };
    /// <summary>
    /// The only type here whose description argument is an empty string.
    /// </summary>
    public static EkkremotitaDomainType ErgazomenoiMeAllagiKlimakiou = new EkkremotitaDomainType(
        51,
        ErgazomenoiMeAllagiKlimakiouEkkremotitaName,
        "",
		"",
		HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                Titlos = ErgazomenoiMeAllagiKlimakiouActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };

    public static EkkremotitaDomainType ErgazomenoiMeLiksiAnapirias = new EkkremotitaDomainType(
        100,
        ErgazomenoiMeLiksiAnapiriasEkkremotitaName,
        "Εργαζόμενοι που λήγει η αναπηρία τους τη δεδομένη Ημ/νία",
		"",
		HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                Titlos = ErgazomenoiMeLiksiAnapiriasActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };

    /// <summary>
    /// Name and description are the same text here, but the description is a separate literal, so
    /// changing the name constant leaves the description untouched.
    /// </summary>
    public static EkkremotitaDomainType ErgazomenoiXorisKladologio = new EkkremotitaDomainType(
        120,
        ErgazomenoiXorisKladologioEkkremotitaName,
        "Εργαζόμενοι χωρίς Κλαδολόγιο 2023",
		"",
		HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                Titlos = ErgazomenoiXorisKladologioActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };

    /// <summary>
    /// Declared with id 110 after the id 120 type. It is also the only definition here that passes
    /// null instead of HrApp.Prosopiko as the last constructor argument.
    /// </summary>
    public static EkkremotitaDomainType ErgazomenoiSeSintaxiodotisi = new EkkremotitaDomainType(
        110,
        ErgazomenoiSeSintaxiodotisiEkkremotitaName,
        "Εργαζόμενοι που πρέπει να συνταξιοδοτηθούν",
		"",
        null)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                Titlos = ErgazomenoiSeSintaxiodotisiActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };

    /// <summary>
    /// Id 130, the highest of the ids defined in this class.
    /// </summary>
    public static EkkremotitaDomainType ErgazomenoiPouPrepeiNaMonimopoiithoun = new EkkremotitaDomainType(
        130,
        ErgazomenoiPouPrepeiNaMonimopoiithounEkkremotitaName,
        "Εργαζόμενοι που πρέπει να οριστεί η ημερομηνία μονιμοποίησης",
		"",
		HrApp.Prosopiko)
    {
        SupportedEnergies = new List<EnergeiaEkkremotitas>
        {
            new EnergeiaEkkremotitas()
            {
                Titlos = ErgazomenoiPouPrepeiNaMonimopoiithounActionName,
                Icon = "fas fa-bolt",
                Typos = EnergiaEkkremotitasType.KlisiApoDB,
                Component = EnergiaEkkremotitasComponents.ProsopikoErgazomenoiXorisTopothetisi
            }
        }
    };

    /// <summary>
    /// Registers the organogramma types through the base initializer and then the nine personnel
    /// types, keyed by strings equal to their field names.
    /// </summary>
    public static void InitializeProsopikoEkkremotitaDomainTypes()
    {
        // Runs before the adds below, so the organogramma types are in the shared dictionary
        // before any personnel type is added.
        InitializeOrganogrammaEkkremotitaDomainTypes();
        // Registration order differs from declaration order, with E3 and E7 added first. TryAdd
        // returns false without throwing on a duplicate key and keeps the existing entry. Calling
        // this method again, as each new provider instance does, therefore changes nothing.
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiE3", ErgazomenoiE3);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiE7", ErgazomenoiE7);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiXorisTopothetisi", ErgazomenoiXorisTopothetisi);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiXorisOrario", ErgazomenoiXorisOrario);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiMeAllagiKlimakiou", ErgazomenoiMeAllagiKlimakiou);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiMeLiksiAnapirias", ErgazomenoiMeLiksiAnapirias);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiXorisKladologio", ErgazomenoiXorisKladologio);
		DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiSeSintaxiodotisi", ErgazomenoiSeSintaxiodotisi);
        DomainTypesCollection<EkkremotitaDomainType>.TypesDictionary.TryAdd("ErgazomenoiPouPrepeiNaMonimopoiithoun", ErgazomenoiPouPrepeiNaMonimopoiithoun);
	}
}
