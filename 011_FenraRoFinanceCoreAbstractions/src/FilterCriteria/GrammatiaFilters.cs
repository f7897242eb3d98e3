/*
 * Defines the filters for grammatio records as FilterCriteriaDto objects held in instance fields.
 * It exposes them through a search list and two report-specific print lists, chosen by
 * TiposEggrafou. Several filters come in separate search and print variants, such as SinolikoPoso
 * versus SynolikoPoso and GrammatioSeiraIds versus GrammatioSeiraApo/Eos, so a change to one
 * variant does not reach the other. Lists are rebuilt per call but share the field objects, so a
 * value set through one list shows in the others. Unmatched document types get an empty list
 * rather than null.
 */
using System;
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;

namespace FenraRo.Finance.Core.Abstractions.FilterCriteria;

/// <summary>
/// Boolean DataMaps come from GetBooleanDatamap, inherited from BaseListOfFilters. Values live in
/// instance fields, so separate instances never share them.
/// </summary>
public class GrammatiaFilters : BaseListOfFilters, IListOfFilters
{
    /// <summary>
    /// Returns 28 filters in a fixed order, including the hidden EtosId and OfeiletisId, so
    /// renderers must honour IsHiddenFromUI. Both Etos, a visible string, and EtosId, a hidden int,
    /// are present.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {
        return new List<FilterCriteriaDto>()
        {
            this.EtosId, this.OfeiletisId, this.Etos,
            this.Arithmos, this.ArithmosApo, this.ArithmosEos,
            this.GrammatioSeiraIds, this.Perigrafi,
            this.EinaiEgkyro, this.Akyrotiko, this.Eponymia, this.AFM,
            this.HmerominiaEkdosisApo, this.HmerominiaEkdosisEos, this.IsKratiseon,
            this.KA, this.Kaids, this.EidosEispraksisGrammatiouId, this.GenikosLogariasmosID,
            this.ArithmosKathimerinouApo, this.ArithmosKathimerinouEos,
            this.hasArthroGL, this.SinolikoPosoApo, this.SinolikoPosoEos, this.ArthroGenikisLogistikis,
            this.TrapezikosLogariasmos, this.TroposEispraksis, this.YpalilosID,
        };
    }

    /// <summary>
    /// Picks the print list by document type. Unmatched types return an empty list, so callers can
    /// iterate without a null check, unlike with the receipt filters.
    /// </summary>
    public override IList<FilterCriteriaDto>? GetPrintFilters(TiposEggrafou tiposEggrafou)
    {
        if (tiposEggrafou == TiposEggrafou.Esoda_Grammatio_AnazitisiGrammatiou)
        {
            // The search report replaces the search list's GrammatioSeiraIds with the string range
            // GrammatioSeiraApo/Eos. It also swaps SinolikoPoso for SynolikoPoso, which has
            // explicit SQL keys, and adds AitiologiaGrammatiouId. Etos, Arithmos, OfeiletisId,
            // Perigrafi, hasArthroGL and ArthroGenikisLogistikis are left out.
            return new List<FilterCriteriaDto>()
            {
                this.GrammatioSeiraApo, this.GrammatioSeiraEos,
                this.HmerominiaEkdosisApo, this.HmerominiaEkdosisEos,
                this.ArithmosApo, this.ArithmosEos,
                this.AitiologiaGrammatiouId, this.EidosEispraksisGrammatiouId,
                this.TroposEispraksis, this.TrapezikosLogariasmos,
                this.Eponymia, this.AFM, this.KA, this.Kaids, this.GenikosLogariasmosID, this.EtosId,
                this.ArithmosKathimerinouApo, this.ArithmosKathimerinouEos,
                this.IsKratiseon, this.EinaiEgkyro, this.Akyrotiko,
                this.YpalilosID, this.SynolikoPosoApo, this.SynolikoPosoEos,
            };
        }
        else if (tiposEggrafou == TiposEggrafou.Esoda_Grammatio_EisprakseisPeriodou)
        {
            // The period-collections report uses the single-valued Kaid rather than the Kaids
            // list, plus HmerominiaApo/Eos. Their SQL keys equal those of
            // HmerominiaEkdosisApo/Eos, but the two date pairs never share a list, so the keys do
            // not collide.
            return new List<FilterCriteriaDto>()
            {
                this.EtosId, this.Kaid, this.HmerominiaApo, this.HmerominiaEos, this.EidosXreosisTameiouEsodonId
            };
        }

        return new List<FilterCriteriaDto>();
    }
    /// <summary>
    /// Hidden from the UI but labelled. The visible year filter is Etos, a string, and this class
    /// does not keep the two in sync.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto EtosId =
        new() { Name = "EtosId", Label = "Έτος", Type = "int", IsHiddenFromUI = true };
    /// <summary>
    /// Default-selected string year, separate from EtosId; it appears in the search list only.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Etos = new()
                                            {
                                                Name = "Etos",
                                                Label = "Έτος",
                                                Type = "string",
                                                IsSelected = true
                                            };

    /// <summary>
    /// Single serial number, selected by default; its SQL key falls back to Arithmos.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Arithmos =
        new()
        {
            Name = "Arithmos",
            Label = "Α/Α",
            Type = "int",
            IsSelected = true
        };

    /// <summary>
    /// The serial range maps to the SQL keys AAApo and AAEos, which are the property names the
    /// receipt filters use, while ToPropertyFilter keys these by ArithmosApo and ArithmosEos. For
    /// example, ArithmosApo.SqlParameterName returns "AAApo" because the backing field is
    /// non-empty.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        ArithmosApo = new()
                      {
                          Name = "ArithmosApo",
                          Label = "Α/Α Από",
                          Type = "int",
                          IsSelected = false,
                          SqlParameterName = "AAApo"
                      };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        ArithmosEos = new()
                      {
                          Name = "ArithmosEos",
                          Label = "Α/Α Έως",
                          Type = "int",
                          IsSelected = false,
                          SqlParameterName = "AAEos"
                      };

    /// <summary>
    /// Series as a list of ids, in the search list only. The print list uses the string range
    /// GrammatioSeiraApo/Eos instead.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        GrammatioSeiraIds = new()
                            {
                                Name = "GrammatioSeiraIds",
                                Label = "Σειρά",
                                Type = "List<int>",
                                IsSelected = true
                            };

    /// <summary>
    /// Free-text description, search list only.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Perigrafi =
        new()
        {
            Name = "Perigrafi",
            Label = "Περιγραφή",
            Type = "string",
            IsSelected = false
        };

    /// <summary>
    /// Unlike the receipt filter of the same name, this one is selected by default and has no
    /// SqlParameterName. Its SQL key is therefore EinaiEgkyro rather than IsEgkyro.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto EinaiEgkyro =
        new()
        {
            Name = "EinaiEgkyro",
            Label = "Είναι Έγκυρο",
            Type = "bool",
            IsSelected = true,
            DataMap = GetBooleanDatamap(true)
        };

    /// <summary>
    /// Keyed isAkyrotiko with a lower-case first letter, whereas the receipt counterpart uses
    /// IsAkyrotiki.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Akyrotiko =
        new()
        {
            Name = "Akyrotiko",
            Label = "Είναι ακυρωτικό",
            Type = "bool",
            IsSelected = false,
            SqlParameterName = "isAkyrotiko",
            DataMap = GetBooleanDatamap(true)
        };

    /// <summary>
    /// Eponymia, AFM and KA are default-selected free-text filters that appear in both the search
    /// list and the search-report list.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Eponymia =
        new()
        {
            Name = "Eponymia",
            Label = "Επωνυμία",
            Type = "string",
            IsSelected = true
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto AFM = new()
                                                       {
                                                           Name = "AFM",
                                                           Label = "ΑΦΜ",
                                                           Type = "string",
                                                           IsSelected = true
                                                       };

    /// <summary>
    /// Hidden, with no SqlParameterName, so it reaches SQL as OfeiletisId. It is in the search list
    /// only.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        OfeiletisId = new()
        {
            Name = "OfeiletisId",
            Label = "Id Οφειλέτη",
            Type = "long",
            IsSelected = false,
            IsHiddenFromUI = true
        };


    /// <summary>
    /// The issue-date bounds map to HmerominiaApo and HmerominiaEos. As DateTime filters,
    /// ToPropertyFilter reads SelectedDate and emits its date part as yyyy-MM-dd; a null
    /// SelectedDate gives a null value, not an empty string.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaEkdosisApo = new()
        {
            Name = "HmerominiaEkdosisApo",
            Label = "Ημ. Έκδοσης Από",
            Type = "DateTime",
            SqlParameterName = "HmerominiaApo"
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaEkdosisEos = new()
        {
            Name = "HmerominiaEkdosisEos",
            Label = "Ημ. Έκδοσης Έως",
            Type = "DateTime",
            SqlParameterName = "HmerominiaEos"
        };

    /// <summary>
    /// Selected by default. Because Type is "bool", HasDropDown is false despite the DataMap, so
    /// ToPropertyFilter sends Value.ToString().
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto IsKratiseon =
        new()
        {
            Name = "IsKratiseon",
            Label = "Είναι είσπραξη κρατήσεων",
            Type = "bool",
            IsSelected = true,
            DataMap = GetBooleanDatamap(true),
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto KA = new()
                                                      {
                                                          Name = "KA",
                                                          Label = "ΚΑ",
                                                          Type = "string",
                                                          IsSelected = true
                                                      };

    /// <summary>
    /// A List&lt;long&gt; of code ids. The EisprakseisPeriodou report uses the single-valued Kaid
    /// instead.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Kaids =
        new()
        {
            Name = "Kaids",
            Label = "Επιλογή ΚΑ",
            Type = "List<long>"
        };

    /// <summary>
    /// Single int keyed EidosEispraksisID, selected by default and present in both the search list
    /// and the search-report list.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        EidosEispraksisGrammatiouId = new()
        {
            Name = "EidosEispraksisGrammatiouId",
            Label = "Είδος Είσπραξης",
            Type = "int",
            IsSelected = true,
            SqlParameterName = "EidosEispraksisID"
        };

    /// <summary>
    /// No Type is set, so ToPropertyFilter never takes the DateTime branch. Without a DataMap it
    /// falls through to Value.ToString(), and the SQL key is GenikosLogariasmosID.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        GenikosLogariasmosID = new()
        {
            Name = "GenikosLogariasmosID",
            Label = "Γενικός Λογαριασμός",
            IsSelected = false
        };

    /// <summary>
    /// The daily-serial range maps to AAKathimerinouStart and AAKathimerinouEnd. These use
    /// Start/End rather than the Apo/Eos naming found elsewhere.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        ArithmosKathimerinouApo = new()
        {
            Name = "ArithmosKathimerinouApo",
            Label = "Α/Α Καθημερινού Από",
            Type = "int",
            SqlParameterName = "AAKathimerinouStart",
            IsSelected = false
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        ArithmosKathimerinouEos = new()
        {
            Name = "ArithmosKathimerinouEos",
            Label = "Α/Α Καθημερινού Έως",
            Type = "int",
            SqlParameterName = "AAKathimerinouEnd",
            IsSelected = false
        };

    /// <summary>
    /// Boolean, search list only; its SQL key falls back to hasArthroGL.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        hasArthroGL = new()
        {
            Name = "hasArthroGL",
            Label = "Έχει άρθρο ΓΛ",
            Type = "bool",
            DataMap = GetBooleanDatamap(true)
        };

    /// <summary>
    /// The search-list total-amount range has no SqlParameterName, so its SQL keys are
    /// SinolikoPosoApo/Eos, spelled with i. The print-list pair SynolikoPosoApo/Eos uses y, so a
    /// query expecting one spelling only receives values from the matching pair.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        SinolikoPosoApo = new()
                          {
                              Name = "SinolikoPosoApo",
                              Label = "Συνολικό ποσό από",
                              Type = "decimal"
                          };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        SinolikoPosoEos = new()
                          {
                              Name = "SinolikoPosoEos",
                              Label = "Συνολικό ποσό έως",
                              Type = "decimal"
                          };

    /// <summary>
    /// Single ledger-entry number, search list only; its SQL key is its Name.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        ArthroGenikisLogistikis = new()
                                  {
                                      Name = "ArthroGenikisLogistikis", Label = "Α/Α άρθρου ΓΛ",
                                      Type = "int"
                                  };

    /// <summary>
    /// A list of account ids keyed TrapezikosLogariasmosIDs, present in both the search list and
    /// the search-report list. With no DataMap, ToPropertyFilter serialises it through
    /// Value.ToString(). Only a DataMap plus SelectedList gives the pipe-joined form, for example
    /// "3|7".
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        TrapezikosLogariasmos = new()
                                {
                                    Name = "TrapezikosLogariasmos",
                                    Label = "Τραπεζικός Λογαριασμός",
                                    Type = "List<int>",
                                    SqlParameterName = "TrapezikosLogariasmosIDs"
                                };

    /// <summary>
    /// Single int keyed TroposEispraxhsID, in both the search list and the search-report list.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        TroposEispraksis = new()
                           {
                               Name = "TroposEispraksis",
                               Label = "Τρόπος Είσπραξης",
                               Type = "int",
                               SqlParameterName = "TroposEispraxhsID"
                           };

    /// <summary>
    /// A single int id keyed YpalilosID. The receipt filter with the same name is a list keyed
    /// ekdotesIDs.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto YpalilosID = new()
    {
        Name = "YpalilosID",
        Label = "Υπάλληλος",
        Type = "int",
    };


    /// <summary>
    /// String series bounds for the search report only, keyed SeiraApo and SeiraEos.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        GrammatioSeiraApo = new()
                            {
                                Name = "GrammatioSeiraApo",
                                Label = "Σειρά από",
                                Type = "string",
                                SqlParameterName = "SeiraApo"
                            };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        GrammatioSeiraEos = new()
                            {
                                Name = "GrammatioSeiraEos",
                                Label = "Σειρά έως",
                                Type = "string",
                                SqlParameterName = "SeiraEos"
                            };

    /// <summary>
    /// Print-only reason id keyed AitiologiaID; the search list has no reason filter.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        AitiologiaGrammatiouId = new()
                                 {
                                     Name = "AitiologiaGrammatiouId",
                                     Label = "Αιτιολογία",
                                     Type = "int",
                                     SqlParameterName = "AitiologiaID"
                                 };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Trapeza =
        new()
        {
            Name = "Trapeza",
            Label = "Τραπεζα",
            Type = "List<int>",
            SqlParameterName = "TrapezaIDs"
        };

    /// <summary>
    /// Print-only amount range. The explicit SQL keys equal the Names, so SqlParameterName returns
    /// the same value it would have fallen back to.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        SynolikoPosoApo = new()
                          {
                              Name = "SynolikoPosoApo",
                              Label = "Ποσό από",
                              Type = "decimal",
                              SqlParameterName = "SynolikoPosoApo"
                          };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        SynolikoPosoEos = new()
                          {
                              Name = "SynolikoPosoEos",
                              Label = "Ποσό έως",
                              Type = "decimal",
                              SqlParameterName = "SynolikoPosoEos"
                          };

    /// <summary>
    /// Charge-type id keyed EidosXreosisID, used only by the EisprakseisPeriodou report.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        EidosXreosisTameiouEsodonId = new()
                                      {
                                          Name = "EidosXreosisTameiouEsodonId",
                                          Label = "Ειδος Χρέωσης",
                                          Type = "int",
                                          SqlParameterName = "EidosXreosisID"
                                      };

    /// <summary>
    /// Date bounds for the period report. They share SQL keys with the issue-date bounds but have
    /// different Names, so ToPropertyFilter keys them as HmerominiaApo and HmerominiaEos.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaApo = new()
                        {
                            Name = "HmerominiaApo",
                            Label = "Ημ. Από",
                            Type = "DateTime",
                            SqlParameterName = "HmerominiaApo"
                        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaEos = new()
                        {
                            Name = "HmerominiaEos",
                            Label = "Ημ. Έως",
                            Type = "DateTime",
                            SqlParameterName = "HmerominiaEos"
                        };

    /// <summary>
    /// A single long code id for the period report. It carries the same label as the Kaids list,
    /// and its SQL key falls back to Kaid.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Kaid =
        new() { Name = "Kaid", Label = "Επιλογή ΚΑ", Type = "long" };
}
