/*
 * Filter definitions for listing the records. Each public field is a FilterCriteriaDto that gives
 * a filter's name, label, type string and its selected or hidden flags, and GetFilters gathers
 * them into one list. The eight visible filters start selected. EtosId and OfeiletisId start
 * unselected and hidden from the UI but are still returned, so they travel with the rest.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;

public class KatastasiMetronEispraxhsListFilters : BaseListOfFilters, IListOfFilters
{
    /// <summary>
    /// Name comes from nameof, so renaming a field keeps Name in step with it. These are public
    /// mutable fields, not properties.
    /// </summary>
    public FilterCriteriaDto AA = new()
    {
        Name = nameof(AA),
        Label = "Α/Α",
        Type = "int",
        IsSelected = true
    };

    public FilterCriteriaDto Aitiologia = new()
    {
        Name = nameof(Aitiologia),
        Label = "Αιτιολογία",
        Type = "string",
        IsSelected = true
    };

    public FilterCriteriaDto EidosId = new()
    {
        Name = nameof(EidosId),
        Label = "Είδος",
        Type = "List<int>",
        IsSelected = true
    };

    /// <summary>
    /// Together with HmerominiaEkdosisEos this forms a pair of DateTime bounds, as their labels
    /// show. Nothing here checks that the first bound is not after the second.
    /// </summary>
    public FilterCriteriaDto HmerominiaEkdosisApo = new()
    {
        Name = nameof(HmerominiaEkdosisApo),
        Label = "Ημ/νία Έκδοσης Από",
        Type = "DateTime",
        IsSelected = true
    };

    public FilterCriteriaDto HmerominiaEkdosisEos = new()
    {
        Name = nameof(HmerominiaEkdosisEos),
        Label = "Ημ/νία Έκδοσης Έως",
        Type = "DateTime",
        IsSelected = true
    };

    public FilterCriteriaDto HmerominiaProtokolouApo = new()
    {
        Name = nameof(HmerominiaProtokolouApo),
        Label = "Ημ/νία Πρωτ. Από",
        Type = "DateTime",
        IsSelected = true
    };

    public FilterCriteriaDto HmerominiaProtokolouEos = new()
    {
        Name = nameof(HmerominiaProtokolouEos),
        Label = "Ημ/νία Πρωτ. Έως",
        Type = "DateTime",
        IsSelected = true
    };

    /// <summary>
    /// The only filter here with a DataMap. Its entries come from the inherited
    /// GetBooleanDatamap(true).
    /// </summary>
    public FilterCriteriaDto Oristikopoiimeno = new()
    {
        Name = nameof(Oristikopoiimeno),
        Label = "Οριστικοποιημένο",
        Type = "bool",
        IsSelected = true,
        DataMap = GetBooleanDatamap(true)
    };


    /// <summary>
    /// Unselected and flagged IsHiddenFromUI, yet included by GetFilters.
    /// </summary>
    public FilterCriteriaDto EtosId = new()
    {
        Name = nameof(EtosId),
        Label = "EtosId",
        Type = "int",
        IsSelected = false,
        IsHiddenFromUI = true
    };

    public FilterCriteriaDto OfeiletisId = new()
    {
        Name = nameof(OfeiletisId),
        Label = "Id Οφειλέτη",
        Type = "long",
        IsSelected = false,
        IsHiddenFromUI = true
    };

    /// <summary>
    /// Builds a fresh list on each call but holds the same field instances. A change to an entry's
    /// properties is therefore seen through the fields and through every list already returned.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {
        // The order here differs from declaration order: EidosId comes first, ahead of AA.
        var objects = new List<FilterCriteriaDto>()
        {
            EidosId,
            AA,
            Aitiologia,
            HmerominiaEkdosisApo,
            HmerominiaEkdosisEos,
            HmerominiaProtokolouApo,
            HmerominiaProtokolouEos,
            Oristikopoiimeno,
            EtosId,
            OfeiletisId
        };

        return objects;
    }
}
