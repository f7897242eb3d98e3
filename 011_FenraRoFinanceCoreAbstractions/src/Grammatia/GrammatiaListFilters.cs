/*
 * Declares the Grammatia list's filter criteria as FilterCriteriaDto fields and hands them out
 * through the GetFilters override of BaseListOfFilters. Each criterion sets its Name, a Label, a
 * Type given as text, and display flags such as IsSelected and IsHiddenFromUI. Every Name string
 * repeats its field name exactly. Each instance builds its own DTOs in field initializers, and
 * GetFilters wraps all 28 of them in a new list on every call. That list has a fixed order that
 * differs from the order of declaration. Bool criteria take their DataMap from
 * BaseListOfFilters.GetBooleanDatamap(isString: true).
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.Grammatia;

public class GrammatiaListFilters : BaseListOfFilters, IListOfFilters
{
    /// <summary>
    /// C# runs the field initializers below before the base() constructor, so every filter DTO
    /// already exists when the BaseListOfFilters constructor body runs.
    /// </summary>
    public GrammatiaListFilters() : base()
    {
    }


    /// <summary>
    /// It is hidden from the UI and has no Label, unlike Etos just below, which is a labelled
    /// string filter with IsSelected true.
    /// </summary>
    public FilterCriteriaDto EtosId = new FilterCriteriaDto
    {
        Name="EtosId",
        Type = "int",
        IsHiddenFromUI=true
    };

    public FilterCriteriaDto Etos = new FilterCriteriaDto
    {
        Name="Etos",
        Label="Έτος",
        Type = "string",
        IsSelected=true
    };

    public FilterCriteriaDto Arithmos = new FilterCriteriaDto
    {
        Name="Arithmos",
        Label="Α/Α",
        Type = "int",
        IsSelected=true
    };

    /// <summary>
    /// ArithmosApo and ArithmosEos share Arithmos's int Type but start with IsSelected false, while
    /// Arithmos itself is true.
    /// </summary>
    public FilterCriteriaDto ArithmosApo = new FilterCriteriaDto
    {
        Name="ArithmosApo",
        Label="Α/Α Από",
        Type = "int",
        IsSelected = false
    };

    public FilterCriteriaDto ArithmosEos = new FilterCriteriaDto
    {
        Name="ArithmosEos",
        Label="Α/Α Έως",
        Type = "int",
        IsSelected = false
    };

    /// <summary>
    /// Its Type text is List&lt;int&gt;, so it names a collection of ids rather than a single
    /// value.
    /// </summary>
    public FilterCriteriaDto SeiraIds = new FilterCriteriaDto
    {
        Name="SeiraIds",
        Label="Σειρά",
        Type = "List<int>",
        IsSelected = true
    };


    public FilterCriteriaDto Perigrafi = new FilterCriteriaDto
    {
        Name="Perigrafi",
        Label="Περιγραφή",
        Type = "string",
        IsSelected = false
    };
    /// <summary>
    /// EinaiEgkyro, Akyrotiko, IsKratiseon and hasArthroGL each get their DataMap from
    /// GetBooleanDatamap(isString: true) during construction. Of these four, only EinaiEgkyro and
    /// IsKratiseon are IsSelected true.
    /// </summary>
    public FilterCriteriaDto EinaiEgkyro = new FilterCriteriaDto
    {
        Name="EinaiEgkyro",
        Label="Είναι Έγκυρο",
        Type = "bool",
        IsSelected = true,
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };

    public FilterCriteriaDto Akyrotiko = new FilterCriteriaDto
    {
        Name="Akyrotiko",
        Label="Είναι ακυρωτικό",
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
    /// Its Type is long and it is hidden from the UI, yet it still carries a Label. GetFilters
    /// lists it second, right after EtosId, not where it is declared.
    /// </summary>
    public FilterCriteriaDto OfeiletisId = new FilterCriteriaDto
    {
        Name="OfeiletisId",
        Label="Id Οφειλέτη",
        Type = "long",
        IsSelected = false,
        IsHiddenFromUI=true
    };

    /// <summary>
    /// This date pair and several later filters set no IsSelected, so that flag keeps
    /// FilterCriteriaDto's own default.
    /// </summary>
    public FilterCriteriaDto HmerominiaEkdosisApo = new FilterCriteriaDto
    {
        Name= "HmerominiaEkdosisApo",
        Label = "Ημ. Έκδοσης Από",
        Type = "DateTime",
    };

    public FilterCriteriaDto HmerominiaEkdosisEos = new FilterCriteriaDto
    {
        Name= "HmerominiaEkdosisEos",
        Label = "Ημ. Έκδοσης Έως",
        Type = "DateTime"
    };

    public FilterCriteriaDto IsKratiseon = new FilterCriteriaDto
    {
        Name="IsKratiseon",
        Label="Είναι είσπραξη κρατήσεων",
        Type = "bool",
        IsSelected=true,
        DataMap=BaseListOfFilters.GetBooleanDatamap(isString: true)
    };

    public FilterCriteriaDto KA = new FilterCriteriaDto
    {
        Name= "KA",
        Label = "ΚΑ",
        Type = "string",
        IsSelected=true
    };

    /// <summary>
    /// Its Type is List&lt;long&gt;, unlike the List&lt;int&gt; of SeiraIds and
    /// TrapezikosLogariasmos. KA above is a plain string filter with IsSelected true.
    /// </summary>
    public FilterCriteriaDto Kaids = new FilterCriteriaDto
    {
        Name= "Kaids",
        Label = "Επιλογή ΚΑ",
        Type = "List<long>",
    };

    public FilterCriteriaDto EidosEispraksis = new FilterCriteriaDto
    {
        Name="EidosEispraksis",
        Label="Είδος Είσπραξης",
        Type = "int",
        IsSelected=true
    };

    public FilterCriteriaDto GenikosLogariasmosID = new FilterCriteriaDto
    {
        Name= "GenikosLogariasmosID",
        Label = "Γενικός Λογαριασμός",
        IsSelected = false
    };

    public FilterCriteriaDto ArithmosKathimerinouApo = new FilterCriteriaDto
    {
        Name= "ArithmosKathimerinouApo",
        Label = "Α/Α Καθημερινού Από",
        Type = "int",
        IsSelected=false
    };

    public FilterCriteriaDto ArithmosKathimerinouEos = new FilterCriteriaDto
    {
        Name = "ArithmosKathimerinouEos",
        Label = "Α/Α Καθημερινού Έως",
        Type = "int",
        IsSelected = false
    };

    public FilterCriteriaDto hasArthroGL = new FilterCriteriaDto
    {
        Name = "hasArthroGL",
        Label = "Έχει άρθρο ΓΛ",
        Type = "bool",
        DataMap = BaseListOfFilters.GetBooleanDatamap(isString: true),
    };

    /// <summary>
    /// This pair holds the only decimal-typed criteria in the set.
    /// </summary>
    public FilterCriteriaDto SinolikoPosoApo = new FilterCriteriaDto
    {
        Name= "SinolikoPosoApo",
        Label = "Συνολικό ποσό από",
        Type = "decimal",
    };

    public FilterCriteriaDto SinolikoPosoEos = new FilterCriteriaDto
    {
        Name= "SinolikoPosoEos",
        Label = "Συνολικό ποσό έως",
        Type = "decimal"
    };

    public FilterCriteriaDto ArthroGenikisLogistikis = new FilterCriteriaDto
    {
        Name= "ArthroGenikisLogistikis",
        Label = "Α/Α άρθρου ΓΛ",
        Type = "int"
    };

    public FilterCriteriaDto TrapezikosLogariasmos = new FilterCriteriaDto
    {
        Name= "TrapezikosLogariasmos",
        Label = "Τραπεζικός Λογαριασμός",
        Type = "List<int>"
    };

    public FilterCriteriaDto TroposEispraksis = new FilterCriteriaDto
    {
        Name= "TroposEispraksis",
        Label = "Τρόπος Είσπραξης",
        Type = "int"
    };

    public FilterCriteriaDto YpalilosID = new FilterCriteriaDto
    {
        Name= "YpalilosID",
        Label = "Υπάλληλος",
        Type = "int"
    };

    /// <summary>
    /// Builds a new list from the current field values on every call, and callers receive this
    /// order, not the declaration order. A field left out of this list stays declared but is absent
    /// from the result.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {
        return new List<FilterCriteriaDto>
        {
            // etos
            EtosId,
            OfeiletisId,
            Etos,

            Arithmos,
            ArithmosApo,
            ArithmosEos,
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
            EidosEispraksis,
            GenikosLogariasmosID,
            ArithmosKathimerinouApo,
            ArithmosKathimerinouEos,
            hasArthroGL,
            SinolikoPosoApo,
            SinolikoPosoEos,
            ArthroGenikisLogistikis,
            TrapezikosLogariasmos,
            TroposEispraksis,
            YpalilosID
        };
    }
}
