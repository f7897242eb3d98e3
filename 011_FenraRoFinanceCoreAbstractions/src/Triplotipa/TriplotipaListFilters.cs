/*
 * Lists the Triplotipa list's 22 filter criteria as FilterCriteriaDto instance fields and hands
 * them out through the GetFilters override of BaseListOfFilters. The Grammatia and Oikothen sets
 * each have a labelled Etos filter; this set has only the hidden EtosId. GetFilters wraps the
 * fields in a new list per call, in its own fixed order. Each of the five bool criteria gets its
 * DataMap from GetBooleanDatamap with the string flag set.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa;
public class TriplotipaListFilters : BaseListOfFilters, IListOfFilters
{
    /// <summary>
    /// The field initializers run before base(), so all 22 DTOs exist before the BaseListOfFilters
    /// constructor body runs.
    /// </summary>
    public TriplotipaListFilters() : base()
    {
    }


    public FilterCriteriaDto EtosId = new FilterCriteriaDto
    {
        Name = "EtosId",
        Type = "int",
        IsHiddenFromUI=true
    };

    /// <summary>
    /// ArithmosTriplotipou is IsSelected true, while its Apo and Eos companions use the same int
    /// Type but start false.
    /// </summary>
    public FilterCriteriaDto ArithmosTriplotipou = new FilterCriteriaDto
    {
        Name = "ArithmosTriplotipou", 
        Label = "Α/Α", 
        Type = "int",
        IsSelected=true
    };
    public FilterCriteriaDto ArithmosTriplotipouApo = new FilterCriteriaDto
    {
        Name = "ArithmosTriplotipouApo", 
        Label = "Α/Α Από", 
        Type = "int",
        IsSelected = false
    };
    public FilterCriteriaDto ArithmosTriplotipouEos = new FilterCriteriaDto
    {
        Name = "ArithmosTriplotipouEos", 
        Label = "Α/Α Έως", 
        Type = "int",
        IsSelected = false
    };
    public FilterCriteriaDto SeiraIds = new FilterCriteriaDto
    {
        Name = "SeiraIds", 
        Label = "Σειρά", 
        Type = "List<int>",
        IsSelected = true
    };


    public FilterCriteriaDto Perigrafi = new FilterCriteriaDto
    {
        Name ="Perigrafi", 
        Label ="Περιγραφή", 
        Type = "string",
        IsSelected = false
    };
    public FilterCriteriaDto EinaiEgkyro = new FilterCriteriaDto
    {
        Name ="EinaiEgkyro", 
        Label ="Είναι Έγκυρο", 
        Type = "bool",
        IsSelected = true,
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };

    public FilterCriteriaDto Akyrotiko = new FilterCriteriaDto
    {
        Name ="Akyrotiko", 
        Label ="Είναι Ακυρωτικό", 
        Type = "bool",
        IsSelected = false,
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };

    public FilterCriteriaDto Eponymia = new FilterCriteriaDto
    {
        Name="Eponymia",
        Label="Επωνυμία",
        Type = "string",
        IsSelected = true
    };

    public FilterCriteriaDto AFM = new FilterCriteriaDto
    {
        Name="AFM",
        Label="ΑΦΜ",
        Type = "string",
        IsSelected = true
    };

    /// <summary>
    /// Its Type is long, as in the Grammatia set, with IsSelected false and hidden from the UI.
    /// GetFilters places it second, right after EtosId.
    /// </summary>
    public FilterCriteriaDto OfeiletisId = new FilterCriteriaDto
    {
        Name= "OfeiletisId",
        Label = "Id Οφειλέτη",
        Type = "long",
        IsSelected=false,
        IsHiddenFromUI=true
    };

    public FilterCriteriaDto HmerominiaEkdosisApo = new FilterCriteriaDto
    {
        Name= "HmerominiaEkdosisApo",
        Label = "Ημ. Έκδοσης Από",
        Type = "DateTime"
    };

    public FilterCriteriaDto HmerominiaEkdosisEos = new FilterCriteriaDto
    {
        Name= "HmerominiaEkdosisEos",
        Label = "Ημ. Έκδοσης Έως",
        Type = "DateTime"
    };

    public FilterCriteriaDto KA = new FilterCriteriaDto
    {
        Name= "KA",
        Label = "ΚΑ",
        Type = "string",
        IsSelected=true
    };

    public FilterCriteriaDto Kaids = new FilterCriteriaDto
    {
        Name= "Kaids",
        Label = "Επιλογή ΚΑ",
        Type = "List<long>",
    };

    /// <summary>
    /// Although its name ends in Id, its Type is List&lt;int&gt;, so it names a collection of
    /// values. It is IsSelected true.
    /// </summary>
    public FilterCriteriaDto EidosParastatikouId = new FilterCriteriaDto
    {
        Name= "EidosParastatikouId",
        Label = "Είδος Παραστατικού",
        Type = "List<int>",
        IsSelected=true
    };


    public FilterCriteriaDto SinolikoPosoApo = new FilterCriteriaDto
    {
        Name= "SinolikoPosoApo",
        Label = "Συνολικό ποσό από",
        Type = "decimal"
    };

    public FilterCriteriaDto SinolikoPosoEos = new FilterCriteriaDto
    {
        Name= "SinolikoPosoEos",
        Label = "Συνολικό ποσό έως",
        Type = "decimal"
    };


    public FilterCriteriaDto YpalilosID = new FilterCriteriaDto
    {
        Name="YpalilosID",
        Label="Υπάλληλος",
        Type = "int"
    };
    /// <summary>
    /// Passes true positionally to GetBooleanDatamap, which is the same argument the other bool
    /// filters pass as isString: true. It sets no IsSelected.
    /// </summary>
    public FilterCriteriaDto IsKratiseon = new FilterCriteriaDto
    {
        Name="IsKratiseon",
        Label="Από κύκλωμα κρατήσεων",
        Type = "bool",
        DataMap = BaseListOfFilters.GetBooleanDatamap(true)
    };


    /// <summary>
    /// Declared before OnlyParastatikaEsodon, but GetFilters returns OnlyParastatikaEsodon first.
    /// Neither of the two sets IsSelected.
    /// </summary>
    public FilterCriteriaDto OnlyProkatavoles = new FilterCriteriaDto
    {
        Name="OnlyProkatavoles",
        Label="Προκαταβολές",
        Type = "bool",
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };
    public FilterCriteriaDto OnlyParastatikaEsodon = new FilterCriteriaDto
    {
        Name="OnlyParastatikaEsodon",
        Label="Μόνο παραστατικά εσόδων",
        Type = "bool",
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };



    /// <summary>
    /// Creates a fresh list on each call. Entries come out in this order, with OfeiletisId moved up
    /// beside EtosId and the two Only flags last.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {
        return new List<FilterCriteriaDto>
        {
            // etos
            EtosId,
            OfeiletisId,
            ArithmosTriplotipou,
            ArithmosTriplotipouApo,
            ArithmosTriplotipouEos,
            SeiraIds,

            Perigrafi,
            EinaiEgkyro,
            Akyrotiko,

            Eponymia,
            AFM,
            HmerominiaEkdosisApo,
            HmerominiaEkdosisEos,
            IsKratiseon,

            KA,
            Kaids,
            EidosParastatikouId,
            SinolikoPosoApo,
            SinolikoPosoEos,
            YpalilosID,
            OnlyParastatikaEsodon,
            OnlyProkatavoles
        };
    }
}
