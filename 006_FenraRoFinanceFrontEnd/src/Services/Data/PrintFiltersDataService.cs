using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.FilterCriteria;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;
using FiltersDataService = System.Collections.Generic.Dictionary<
    FenraRo.Finance.Core.Abstractions.Printing.TiposEggrafou,
    System.Collections.Generic.IList<FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto>
>;

namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// Maps each printable document type to its print filter criteria; only the ten types listed below
/// have an entry.
/// </summary>
public class PrintFiltersDataService
{
    private FiltersDataService _dictCriteria = default!;
    public PrintFiltersDataService()
    {
        LoadData();
    }

    void LoadData()
    {
        // The filter lists are built once in the constructor, and every call for a type returns
        // that same list instance, so a caller that edits it changes it for all later callers.
        _dictCriteria = new ()
        {
            {
                TiposEggrafou.ApodeixiKerdon,
                ((BaseListOfFilters) new ApodeixeisEsodonFilters()).GetPrintFilters(TiposEggrafou.ApodeixiKerdon)
            },
            {
                TiposEggrafou.ApodeixiKerdonPerChrisi,
                ((BaseListOfFilters) new ApodeixeisEsodonFilters()).GetPrintFilters(TiposEggrafou.ApodeixiKerdonPerChrisi)
            }
            ,
            {
                TiposEggrafou.Oikothen,
                ((BaseListOfFilters) new OikothenFilters()).GetPrintFilters(TiposEggrafou.Oikothen)
            },
            {
                TiposEggrafou.TriplotypoEksodouDioikisis,
                ((BaseListOfFilters) new TriplotipaFilters()).GetPrintFilters(TiposEggrafou.TriplotypoEksodouDioikisis)
            },
            {
                TiposEggrafou.TriplotypoEksodouPoliton,
                ((BaseListOfFilters) new TriplotipaFilters()).GetPrintFilters(TiposEggrafou.TriplotypoEksodouPoliton)
            },
            {
                TiposEggrafou.GrammatioiPistosis,
                ((BaseListOfFilters) new GrammatiaFilters()).GetPrintFilters(TiposEggrafou.GrammatioiPistosis)
            },
            {
                TiposEggrafou.GrammatioiChreosis,
                ((BaseListOfFilters) new GrammatiaFilters()).GetPrintFilters(TiposEggrafou.GrammatioiChreosis)
            },
            {
                TiposEggrafou.EntolesPagon,
                ((BaseListOfFilters)new OfeiletesCriteria()).GetPrintFilters(TiposEggrafou.EntolesPagon)
            },
            {
                TiposEggrafou.EntolesEisprakseon,
                ((BaseListOfFilters)new OfeiletesCriteria()).GetPrintFilters(TiposEggrafou.EntolesEisprakseon)
            },
            {
                TiposEggrafou.ReportRequestedOfeilomena,
                ((BaseListOfFilters)new OfeiletesCriteria()).GetPrintFilters(TiposEggrafou.ReportRequestedOfeilomena)
            },
        };
    }

    /// <summary>
    /// Returns null, not an empty list, for any document type without an entry, so callers must
    /// check for null.
    /// </summary>
    public IList<FilterCriteriaDto> GetPrintFilterCriteria(TiposEggrafou tiposEggrafou) => _dictCriteria.GetValueOrDefault(tiposEggrafou);
}
