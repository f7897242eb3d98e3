/*
 * Builds, when an instance is constructed, a lookup from document type (TiposEggrafou) to the
 * print filter criteria for that type, and serves it through GetPrintFilterCriteria. Each entry
 * comes from a new filters object for the relevant area, cast to BaseListOfFilters and asked for
 * the print filters of that one type. A type with no entry yields null.
 */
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

public class PrintFiltersDataService
{
    /// <summary>
    /// FiltersDataService is the alias above for a dictionary from document type to criteria list,
    /// not this class; default! only silences the nullable warning until LoadData fills the field.
    /// </summary>
    private FiltersDataService _dictCriteria = default!;
    public PrintFiltersDataService()
    {
        // The lookup is built once here, so a new instance is needed to pick up any change in what
        // the filter classes return.
        LoadData();
    }

    void LoadData()
    {
        // The collection initializer calls Add for each entry, so listing the same TiposEggrafou
        // twice would throw ArgumentException and fail construction; one filter class can still
        // serve several types.
        _dictCriteria = new ()
        {
            {
                TiposEggrafou.Esoda_KatastasiApodixeon,
                ((BaseListOfFilters) new ApodeixeisEsodonFilters()).GetPrintFilters(TiposEggrafou.Esoda_KatastasiApodixeon)
            },
            {
                TiposEggrafou.Esoda_KatastasiApodixeonAnalytika,
                ((BaseListOfFilters) new ApodeixeisEsodonFilters()).GetPrintFilters(TiposEggrafou.Esoda_KatastasiApodixeonAnalytika)
            }
            ,
            {
                TiposEggrafou.Oikothen,
                ((BaseListOfFilters) new OikothenFilters()).GetPrintFilters(TiposEggrafou.Oikothen)
            },
            {
                TiposEggrafou.Esoda_ParastatikaList,
                ((BaseListOfFilters) new TriplotipaFilters()).GetPrintFilters(TiposEggrafou.Esoda_ParastatikaList)
            },
            {
                TiposEggrafou.Esoda_ParastatikaMeYpoloipoList,
                ((BaseListOfFilters) new TriplotipaFilters()).GetPrintFilters(TiposEggrafou.Esoda_ParastatikaMeYpoloipoList)
            },
            {
                TiposEggrafou.Esoda_Grammatio_AnazitisiGrammatiou,
                ((BaseListOfFilters) new GrammatiaFilters()).GetPrintFilters(TiposEggrafou.Esoda_Grammatio_AnazitisiGrammatiou)
            },
            {
                TiposEggrafou.Esoda_Grammatio_EisprakseisPeriodou,
                ((BaseListOfFilters) new GrammatiaFilters()).GetPrintFilters(TiposEggrafou.Esoda_Grammatio_EisprakseisPeriodou)
            },
            {
                TiposEggrafou.AtokimikiEidopoiisiOfeileth,
                ((BaseListOfFilters)new OfeiletesCriteria()).GetPrintFilters(TiposEggrafou.AtokimikiEidopoiisiOfeileth)
            },
            {
                TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi,
                ((BaseListOfFilters)new OfeiletesCriteria()).GetPrintFilters(TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi)
            },
            {
                TiposEggrafou.ReportRequestedOfeilomena,
                ((BaseListOfFilters)new OfeiletesCriteria()).GetPrintFilters(TiposEggrafou.ReportRequestedOfeilomena)
            },
        };
    }

    /// <summary>
    /// GetValueOrDefault gives null, not an empty list, for any TiposEggrafou missing from
    /// LoadData, so callers must handle null.
    /// </summary>
    public IList<FilterCriteriaDto> GetPrintFilterCriteria(TiposEggrafou tiposEggrafou) => _dictCriteria.GetValueOrDefault(tiposEggrafou);
}
