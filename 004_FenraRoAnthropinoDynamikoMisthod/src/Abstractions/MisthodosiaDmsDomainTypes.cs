/*
 * Declares the payroll app's document-management domain types as static instances and registers
 * them in the shared DmsDomainType dictionary, after the parent app's registration so the parent
 * entries exist first.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;

public class MisthodosiaDmsDomainTypes : ProsopikoDmsDomainTypes
{
    /// <summary>
    /// Only this type passes a fourth constructor argument; the ids 1000, 1050 and 1100 are
    /// distinct within this class.
    /// </summary>
    public static DmsDomainType YpologismosMisthodosias = new DmsDomainType(1000,
                                                                            "YpologismosMisthodosias",
                                                                            "Υπολογισμός Μισθοδοσίας",
                                                                            "ErgazomenosProsopiko");

    public static DmsDomainType ApodeixiPliromis = new DmsDomainType(1050,
                                                                    "ApodeixiPliromis",
                                                                    "Απόδειξη Πληρωμής");

    public static DmsDomainType VevaiosiFmy = new DmsDomainType(1100,
                                                                "VevaiosiFmy",
                                                                "Βεβαίωση ΦΜΥ");

    /// <summary>
    /// Each entry goes in with TryAdd under its own name string, so a repeated call, such as one
    /// from a second provider's lazy getter, does not replace types already stored under those
    /// keys.
    /// </summary>
    public static void InitializeMisthodosiaDmsDomainTypes()
    {
        //First add the parent Types as their TypesDictionary also needs to be initialized
        ProsopikoDmsDomainTypes.InitializeProsopikoDmsDomainTypes();

        //Now add the Types declared for this App
        DomainTypesCollection<DmsDomainType>.TypesDictionary.TryAdd("YpologismosMisthodosias", YpologismosMisthodosias);
        DomainTypesCollection<DmsDomainType>.TypesDictionary.TryAdd("ApodeixiPliromis", ApodeixiPliromis);
        DomainTypesCollection<DmsDomainType>.TypesDictionary.TryAdd("VevaiosiFmy", VevaiosiFmy);
    }
}
