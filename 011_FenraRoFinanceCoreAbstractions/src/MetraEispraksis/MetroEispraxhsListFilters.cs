/*
 * Filter definitions for listing items. There are two unselected, UI-hidden id filters for
 * KatastasiId and OfeilethsId, and two selected text filters for AFM and Eponymia.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class MetroEispraxhsListFilters : BaseListOfFilters, IListOfFilters
{
    public FilterCriteriaDto KatastasiId = new()
    {
        Name = nameof(KatastasiId),
        Label = "Κατάσταση",
        Type = "int",
        IsSelected = false,
        IsHiddenFromUI = true
    };

    public FilterCriteriaDto OfeilethsId = new()
    {
        Name = nameof(OfeilethsId),
        Label = "OfeilethsId",
        Type = "int",
        IsSelected = false,
        IsHiddenFromUI = true
    };

    public FilterCriteriaDto OfeilethsAFM = new()
    {
        Name = nameof(OfeilethsAFM),
        Label = "ΑΦΜ",
        Type = "string",
        IsSelected = true
    };

    public FilterCriteriaDto OfeilethsEponymia = new()
    {
        Name = nameof(OfeilethsEponymia),
        Label = "Επωνυμία",
        Type = "string",
        IsSelected = true
    };

    /// <summary>
    /// Returns a new list each call, in declaration order, over the same four field instances.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {
        var objects = new List<FilterCriteriaDto>()
        {
            KatastasiId,
            OfeilethsId,
            OfeilethsAFM,
            OfeilethsEponymia
        };

        return objects;
    }
}
