/*
 * Defines the Oikothen list's 20 filter criteria as FilterCriteriaDto fields and returns them
 * through the GetFilters override of BaseListOfFilters. Each instance creates its DTOs in field
 * initializers. GetFilters wraps them in a new list per call, starting with SeiraIds and the three
 * AAXrisis filters and ending with the two bool validity flags. All three bool criteria get their
 * DataMap from GetBooleanDatamap(isString: true). EtosId and OfeiletisId are hidden from the UI.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.Oikothen;

public class OikothenListFilters : BaseListOfFilters, IListOfFilters
{
    /// <summary>
    /// The field initializers run before this base() call, so the DTOs exist before the
    /// BaseListOfFilters constructor body executes.
    /// </summary>
    public OikothenListFilters() : base()
    {
    }

    public FilterCriteriaDto EtosId = new FilterCriteriaDto
    {
        Name="EtosId",
        Type = "int",
        IsHiddenFromUI=true
    };

    /// <summary>
    /// Etos sets no IsSelected. SeiraIds, AAXrisis and the three Ofeileths filters set it true.
    /// </summary>
    public FilterCriteriaDto Etos = new FilterCriteriaDto
    {
        Name="Etos",
        Label="Έτος",
        Type = "string"
    };

    public FilterCriteriaDto SeiraIds = new FilterCriteriaDto
    {
        Name="SeiraIds",
        Label="Σειρά",
        Type = "List<int>",
        IsSelected = true
    };

    /// <summary>
    /// AAXrisis is IsSelected true. Its Apo and Eos companions share the int Type and leave
    /// IsSelected unset.
    /// </summary>
    public FilterCriteriaDto AAXrisis = new FilterCriteriaDto
    {
        Name= "AAXrisis",
        Label = "Α/Α",
        Type = "int",
        IsSelected = true
    };

    public FilterCriteriaDto AAXrisisApo = new FilterCriteriaDto
    {
        Name= "AAXrisisApo",
        Label = "Α/Α Από",
        Type = "int",
    };

    public FilterCriteriaDto AAXrisisEos = new FilterCriteriaDto
    {
        Name= "AAXrisisEos",
        Label = "Α/Α Έως",
        Type = "int",
    };

    public FilterCriteriaDto KA = new FilterCriteriaDto
    {
        Name= "KA",
        Label = "KA",
        Type = "string",
    };

    public FilterCriteriaDto Kaids = new FilterCriteriaDto
    {
        Name= "Kaids",
        Label = "Επιλογή ΚΑ",
        Type = "List<long>",
    };

    public FilterCriteriaDto PerigrafiKA = new FilterCriteriaDto
    {
        Name= "PerigrafiKA",
        Label = "Περιγραφή KA",
        Type = "string"
    };

    public FilterCriteriaDto OfeilethsEponymia = new FilterCriteriaDto
    {
        Name="OfeilethsEponymia",
        Label="Επωνυμία Οφειλέτη",
        Type = "string",
        IsSelected = true
    };

    public FilterCriteriaDto OfeilethsAfm = new FilterCriteriaDto
    {
        Name="OfeilethsAfm",
        Label="ΑΦΜ Οφειλέτη",
        Type = "string",
        IsSelected = true
    };
    
    public FilterCriteriaDto OfeilethsKodikos = new FilterCriteriaDto
    {
        Name="OfeilethsKodikos",
        Label="Κωδικός Οφειλέτη",
        Type = "string",
        IsSelected = true
    };

    /// <summary>
    /// Its Type is the text "string" here, whereas the same Name carries Type "long" in the
    /// Grammatia and Triplotipa filter sets. Both forms are hidden from the UI.
    /// </summary>
    public FilterCriteriaDto OfeiletisId = new FilterCriteriaDto
    {
        Name="OfeiletisId",
        Label="Id Οφειλέτη",
        Type = "string",
        IsHiddenFromUI=true
    };

    public FilterCriteriaDto HmerominiaEkdosisApo = new FilterCriteriaDto
    {
        Name="HmerominiaEkdosisApo",
        Label="Ημ. Έκδοσης Από",
        Type = "DateTime",
    };

    public FilterCriteriaDto HmerominiaEkdosisEos = new FilterCriteriaDto
    {
        Name="HmerominiaEkdosisEos",
        Label="Ημ. Έκδοσης Έως",
        Type = "DateTime",
    };

    /// <summary>
    /// Of the three bool criteria, only EinaiEgkyro is IsSelected true, and each calls
    /// GetBooleanDatamap(isString: true) for its DataMap.
    /// </summary>
    public FilterCriteriaDto IsAtypoOikothen = new FilterCriteriaDto
    {
        Name="IsAtypoOikothen",
        Label="Άτυπα Οίκοθεν",
        Type = "bool",
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };
    public FilterCriteriaDto Perigrafi = new FilterCriteriaDto
    {
        Name="Perigrafi",
        Label="Περιγραφή",
        Type = "string",
        IsSelected = true
    };
    public FilterCriteriaDto EfarmogiId = new FilterCriteriaDto
    {
        Name="EfarmogiId",
        Label="Εφαρμογή",
        Type = "int",
    };

    public FilterCriteriaDto EinaiEgkyro = new FilterCriteriaDto
    {
        Name="EinaiEgkyro",
        Label="Έγκυρο",
        Type = "bool",
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true),
        IsSelected=true
    };
    public FilterCriteriaDto IsAkyrotiko = new FilterCriteriaDto
    {
        Name="IsAkyrotiko",
        Label="Είναι Ακυρωτικό",
        Type = "bool",
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };


    /// <summary>
    /// Returns a new list on each call. It places Etos and EtosId after EfarmogiId, so an entry's
    /// position does not follow the order of declaration.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {
        return new List<FilterCriteriaDto>
        {
            SeiraIds,
            AAXrisis,
            AAXrisisApo,
            AAXrisisEos,
            Perigrafi,
            EfarmogiId,
            Etos,
            EtosId,


            HmerominiaEkdosisApo,
            HmerominiaEkdosisEos,
            IsAtypoOikothen,

            KA,
            Kaids,
            OfeilethsAfm,
            OfeilethsEponymia,
            OfeilethsKodikos,
            OfeiletisId,
            PerigrafiKA,

            EinaiEgkyro,
            IsAkyrotiko,
        };
    }
}
