/*
 * Declares the filters for income receipts as FilterCriteriaDto objects held in instance fields,
 * and offers two views of them: the full list for searching and, for the two receipt-statement
 * report types, a print list. Both lists are rebuilt on every call but hold the same field
 * objects, so a Value or SelectedList set through one list is seen through the other and by later
 * calls on the same instance. A SqlParameterName left unset falls back to the filter's Name, while
 * ToPropertyFilter always keys by Name.
 */
using System;
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;

namespace FenraRo.Finance.Core.Abstractions.FilterCriteria;

/// <summary>
/// Boolean DataMaps come from GetBooleanDatamap, inherited from BaseListOfFilters. Filter state
/// lives in per-instance fields, so two instances never share values.
/// </summary>
public class ApodeixeisEsodonFilters : BaseListOfFilters, IListOfFilters
{
    /// <summary>
    /// Returns 26 filters in a fixed order. Hidden entries such as EtosId, OfeiletisId and
    /// GrammatioId are included, so consumers must check IsHiddenFromUI themselves; the list does
    /// not leave those entries out.
    /// </summary>
    public override IList<FilterCriteriaDto> GetFilters()
    {

        return new List<FilterCriteriaDto>
        {
            this.AA,
            this.AAApo,
            this.AAEos,
            this.AFM,
            this.IsAkyrotiko,
            this.Aitiologia,
            this.EidosAxiografouID,
            this.EinaiEgkyro,
            this.Eponymia,
            this.EtosId,
            this.HasGrammatio,
            this.hasHmeromhniaApodosis,
            this.HmerominiaApodosisApo,
            this.HmerominiaApodosisEos,
            this.HmerominiaEkdosisApo,
            this.HmerominiaEkdosisEos,
            this.IsPos,
            this.KA,
            this.Kaids,
            this.OfeiletisId,
            this.PistosiTrapeza,
            this.ApodeixeisEsodonSeiraIds,
            this.TrapezikosLogariasmosId,
            this.TroposEispraxhsId,
            this.YpalilosID,
            this.GrammatioId
        };
    }

    /// <summary>
    /// Only the summary and detailed receipt-statement document types get a list. Any other value
    /// yields null, not an empty list, so callers must null-check; GrammatiaFilters returns an
    /// empty list instead.
    /// </summary>
    public override IList<FilterCriteriaDto>? GetPrintFilters(TiposEggrafou tiposEggrafou)
    {
        if (tiposEggrafou == TiposEggrafou.Esoda_KatastasiApodixeon ||
            tiposEggrafou == TiposEggrafou.Esoda_KatastasiApodixeonAnalytika)
        {
            // Compared with the search list, this drops AA, AFM, EidosAxiografouID, Eponymia, KA
            // and PistosiTrapeza. It adds ApodeixhIds, TrapezaId and EidosApodeixhsIds, which
            // appear only here. A filter added to one list is not picked up by the other.
            return new List<FilterCriteriaDto>
            {
                this.EtosId,
                this.HmerominiaEkdosisApo,
                this.HmerominiaEkdosisEos,
                this.YpalilosID,
                this.AAApo,
                this.AAEos,
                this.ApodeixhIds,
                this.Kaids,
                this.HmerominiaApodosisApo,
                this.HmerominiaApodosisEos,
                this.HasGrammatio,
                this.TroposEispraxhsId,
                this.IsPos,
                this.TrapezikosLogariasmosId,
                this.TrapezaId,
                this.ApodeixeisEsodonSeiraIds,
                this.EinaiEgkyro,
                this.IsAkyrotiko,
                this.EidosApodeixhsIds,
                this.Aitiologia,
                this.OfeiletisId,
                this.hasHmeromhniaApodosis,
                this.GrammatioId
            };
        }

        return null;
    }

    /// <summary>
    /// Selected by default. The query side sees it under SeiraIDs, not under its property name.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        ApodeixeisEsodonSeiraIds = new ()
        {
            Name = "ApodeixeisEsodonSeiraIds",
            Label = "Σειρά",
            Type = "List<int>",
            SqlParameterName = "SeiraIDs",
            IsSelected = true
        };

    /// <summary>
    /// Has no SqlParameterName, so SqlParameterName returns "AA". With no DataMap and Type "int",
    /// ToPropertyFilter takes the plain Value branch, so a Value of 42 becomes the string "42".
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto AA = new()
                                                        {
                                                            Name = "AA",
                                                            Label = "Α/Α",
                                                            Type = "int",
                                                            IsSelected = true
                                                        };

    /// <summary>
    /// AAApo and AAEos are the from/to serial-number bounds. Nothing here checks that AAApo is not
    /// above AAEos.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto AAApo =
        new()
        {
            Name = "AAApo",
            Label = "Α/Α Από",
            Type = "int",
            IsSelected = true
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto AAEos =
        new()
        {
            Name = "AAEos",
            Label = "Α/Α Έως",
            Type = "int",
            IsSelected = true
        };

    /// <summary>
    /// The issue-date bounds map to dateApo and DateEos, which differ in case, so a consumer that
    /// matches names case-sensitively must use them exactly. For DateTime filters, ToPropertyFilter
    /// reads SelectedDate rather than Value and emits only the date part as yyyy-MM-dd in invariant
    /// culture. Any time of day is dropped, and a null SelectedDate gives null.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaEkdosisApo = new()
        {
            Name = "HmerominiaEkdosisApo",
            Label = "Ημ/νία Έκδοσης Από",
            SqlParameterName = "dateApo",
            Type = "DateTime"
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaEkdosisEos = new()
        {
            Name = "HmerominiaEkdosisEos",
            Label = "Ημ/νία Έκδοσης Έως",
            SqlParameterName = "DateEos",
            Type = "DateTime"
        };

    /// <summary>
    /// The payment-date bounds reach SQL as HmeromhniaApodosisApo/Eos, spelled differently from the
    /// property names.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaApodosisApo = new()
        {
            Name = "HmerominiaApodosisApo",
            Label = "Ημ/νία Απόδοσης Από",
            SqlParameterName = "HmeromhniaApodosisApo",
            Type = "DateTime"
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HmerominiaApodosisEos = new()
        {
            Name = "HmerominiaApodosisEos",
            Label = "Ημ/νία Απόδοσης Έως",
            SqlParameterName = "HmeromhniaApodosisEos",
            Type = "DateTime"
        };

    /// <summary>
    /// This gets a DataMap, but HasDropDown is false whenever Type is "bool". So ToPropertyFilter
    /// ignores SelectedList and sends Value.ToString(), for example "True" for a true Value. The
    /// SQL key falls back to "HasGrammatio".
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        HasGrammatio = new()
        {
            Name = "HasGrammatio",
            Label = "Με Γραμμάτιο Είσπραξης",
            Type = "bool",
            DataMap = GetBooleanDatamap(true)
        };

    /// <summary>
    /// Same boolean handling as HasGrammatio; the SQL key is shortened to "POS".
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto IsPos =
        new()
        {
            Name = "IsPos",
            Label = "Είναι είσπραξη με POS",
            SqlParameterName = "POS",
            Type = "bool",
            DataMap = GetBooleanDatamap(true)
        };

    /// <summary>
    /// PistosiTrapeza and TrapezaId share the same user-facing label. Only PistosiTrapeza is in the
    /// search list, and only TrapezaId, keyed TrapezaIDs, is in the print list.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        PistosiTrapeza = new()
        {
            Name = "PistosiTrapeza",
            Label = "Τράπεζα",
            Type = "List<int>",
            IsSelected = false
        };

    /// <summary>
    /// Type is only a string tag. With no DataMap, ToPropertyFilter falls back to Value.ToString()
    /// whatever the tag says. Only a DataMap plus SelectedList gives the pipe-joined form, where
    /// ids 3 and 7 become "3|7".
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        TrapezikosLogariasmosId = new()
        {
            Name = "TrapezikosLogariasmosId",
            Label = "Τραπεζικός Λογαριασμός",
            SqlParameterName = "TrapezikosLogariasmosIDs",
            Type = "List<int>"
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto TrapezaId =
        new()
        {
            Name = "TrapezaId",
            Label = "Τράπεζα",
            SqlParameterName = "TrapezaIDs",
            Type = "List<int>"
        };

    /// <summary>
    /// EinaiEgkyro and IsAkyrotiko are separate boolean filters, keyed IsEgkyro and IsAkyrotiki.
    /// Both start unselected.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto EinaiEgkyro =
        new()
        {
            Name = "EinaiEgkyro",
            Label = "Είναι Έγκυρο",
            Type = "bool",
            IsSelected = false,
            SqlParameterName = "IsEgkyro",
            DataMap = GetBooleanDatamap(true)
        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto IsAkyrotiko =
        new()

        {
            Name = "IsAkyrotiko",
            Label = "Είναι Ακυρωτικό",
            Type = "bool",
            IsSelected = false,
            SqlParameterName = "IsAkyrotiki",
            DataMap = GetBooleanDatamap(true)
        };

    /// <summary>
    /// Typed "short" with no SqlParameterName, so its SQL key is its Name. The grammatia
    /// counterpart is an "int" keyed TroposEispraxhsID.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto TroposEispraxhsId =
        new()
        {
            Name = "TroposEispraxhsId",
            Label = "Τρόπος Είσπραξης",
            Type = "short"
        };

    /// <summary>
    /// In the search list only; the print list has no equivalent.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto EidosAxiografouID =
        new()
        {
            Name = "EidosAxiografouID",
            Label = "Είδος Αξιογράφου",
            Type = "List<int>",
            IsSelected = false
        };


    

    /// <summary>
    /// The issuer filter is selected by default. Although it is named YpalilosID, its SQL key is
    /// ekdotesIDs and it takes a list.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto YpalilosID = new()
                                                            {
                                                                Name = "YpalilosID",
                                                                Label = "Εκδότης",
                                                                SqlParameterName = "ekdotesIDs",
                                                                Type = "List<int>",
                                                                IsSelected = true
                                                            };

    /// <summary>
    /// Free text, unselected by default; its SQL key falls back to Aitiologia.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        Aitiologia = new()
        {
            Name = "Aitiologia",
            Label = "Αιτιολογία",
            Type = "string",
            IsSelected = false
        };


    /// <summary>
    /// A boolean on whether a payment date is filled in, independent of the payment-date range. Its
    /// SQL key is HasSimpliromeniHmApodosis.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto hasHmeromhniaApodosis =
        new()
        {
            Name = "hasHmeromhniaApodosis",
            Label = "Με Συμπληρωμένη Ημ/νία Απόδοσης",
            Type = "bool",
            SqlParameterName = "HasSimpliromeniHmApodosis",
            IsSelected = false,
            DataMap = GetBooleanDatamap(true)
        };


    /// <summary>
    /// KA is free text, while Kaids picks codes as a List&lt;long&gt;. Both are in the search list,
    /// but only Kaids goes to print.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto KA = new()
                                                      {
                                                          Name = "KA",
                                                          Label = "ΚΑ",
                                                          Type = "string",
                                                          IsSelected = true
                                                      };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto Kaids =
        new()
        {
            Name = "Kaids",
            Label = "Επιλογή ΚΑ",
            Type = "List<long>"
        };

    /// <summary>
    /// Eponymia and AFM are default-selected strings that appear only in the search list.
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
    /// Hidden from the UI, so only code can fill it. Its SQL key is OfeilethsID.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        OfeiletisId = new()
        {
            Name = "OfeiletisId",
            Label = "Id Οφειλέτη",
            Type = "long",
            IsSelected = false,
            SqlParameterName = "OfeilethsID",
            IsHiddenFromUI = true
        };

    /// <summary>
    /// Hidden and unlabelled. It appears first in the print list.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto EtosId = new()
                                                        {
                                                            Name = "EtosId", Type = "int",
                                                            IsHiddenFromUI = true
                                                        };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        GrammatioId = new() { Name = "GrammatioId", Type = "Long", IsHiddenFromUI = true };

    /// <summary>
    /// ApodeixhIds and EidosApodeixhsIds are hidden and used only by GetPrintFilters.
    /// EidosApodeixhsIds maps to the singular SQL key EidosApodeixhsID.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        ApodeixhIds = new()
                      {
                          Name = "ApodeixhIds",
                          Type = "List<int>",
                          IsHiddenFromUI = true
                      };

    public FenraRo.Finance.Core.Abstractions.Generic.Dtos.FilterCriteriaDto
        EidosApodeixhsIds = new()
                            {
                                Name = "EidosApodeixhsIds",
                                Type = "List<int>",
                                SqlParameterName = "EidosApodeixhsID",
                                IsHiddenFromUI = true
                            };
}
