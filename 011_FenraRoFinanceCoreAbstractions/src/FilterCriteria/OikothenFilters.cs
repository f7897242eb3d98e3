/*
 * Declares the filter criteria for Oikothen lists as public FilterCriteriaDto fields and exposes
 * them through GetFilters. Each field is initialized once per instance with a Name, a Type string
 * and optional Label, IsSelected and IsHiddenFromUI hints. GetFilters builds a new list on every
 * call but puts the same field objects into it, so a change one caller makes to an entry carries
 * over to later calls on the same instance. Boolean filters take their choices from
 * GetBooleanDatamap, which must be static because field initializers cannot call instance methods.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.FilterCriteria
{
    public class OikothenFilters : BaseListOfFilters, IListOfFilters
    {
        /// <summary>
        /// Returns all 21 filter fields declared below. The fields are initialized before any
        /// method can run, so no entry is ever null even though the declarations come after this
        /// method.
        /// </summary>
        public override IList<FilterCriteriaDto> GetFilters()
        {
            // The order in this initializer, not the order of the field declarations, decides the
            // order of the result. A new filter field is not returned until it is added here.
            IList<FilterCriteriaDto> res = new List<FilterCriteriaDto>()
            {
                OikothenSeiraIds, AAXrisis, AAXrisisApo, AAXrisisEos, Perigrafi, EfarmogiId, Etos, EtosId, HmerominiaEkdosisApo, HmerominiaEkdosisEos, IsAtypoOikothen,KA, Kaids, OfeilethsAfm, OfeilethsEponymia, OfeilethsKodikos, OfeiletisId, PerigrafiKA, EinaiEgkyro, IsAkyrotiko,HasApodeixh
            };

            return res;
        }

        /// <summary>
        /// EtosId is hidden from the UI and has no Label; the visible year filter is Etos, which is
        /// typed as a string.
        /// </summary>
        public FilterCriteriaDto EtosId = new()
        {
            Name = "EtosId",
            Type = "int",
            IsHiddenFromUI = true
        };

        public FilterCriteriaDto Etos = new()
        {
            Name = "Etos",
            Label = "Έτος",
            Type = "string",
        };

        /// <summary>
        /// Type values such as List&lt;int&gt; are plain strings, not C# types, so the compiler
        /// does not check them.
        /// </summary>
        public FilterCriteriaDto OikothenSeiraIds = new()
        {
            Name = "OikothenSeiraIds",
            Label = "Σειρά",
            Type = "List<int>",
            IsSelected = true
        };

        /// <summary>
        /// AAXrisis is marked IsSelected, while the AAXrisisApo and AAXrisisEos range bounds that
        /// follow are not.
        /// </summary>
        public FilterCriteriaDto AAXrisis = new()
        {
            Name = "AAXrisis",
            Label = "Α/Α",
            Type = "int",
            IsSelected = true
        };
        public FilterCriteriaDto AAXrisisApo = new()
        {
            Name = "AAXrisisApo",
            Label = "Α/Α Από",
            Type = "int"
        };
        public FilterCriteriaDto AAXrisisEos = new()
        {
            Name = "AAXrisisEos",
            Label = "Α/Α Έως",
            Type = "int"
        };
        public FilterCriteriaDto KA = new()
        {
            Name = "KA",
            Label = "KA",
            Type = "string"
        };
        public FilterCriteriaDto Kaids = new()
        {
            Name = "Kaids",
            Label = "Επιλογή ΚΑ",
            Type = "List<long>",
        };
        public FilterCriteriaDto PerigrafiKA = new()
        {
            Name = "PerigrafiKA",
            Label = "Περιγραφή KA",
            Type = "string"
        };
        public FilterCriteriaDto OfeilethsEponymia = new()
        {
            Name = "OfeilethsEponymia",
            Label = "Επωνυμία Οφειλέτη",
            Type = "string",
            IsSelected = true
        };
        public FilterCriteriaDto OfeilethsAfm = new()
        {
            Name = "OfeilethsAfm",
            Label = "ΑΦΜ Οφειλέτη",
            Type = "string",
            IsSelected = true
        };
        public FilterCriteriaDto OfeilethsKodikos = new()
        {
            Name = "OfeilethsKodikos",
            Label = "Κωδικός Οφειλέτη",
            Type = "string",
            IsSelected = true
        };
        /// <summary>
        /// OfeiletisId is typed string here, while TriplotipaFilters declares its filter of the
        /// same name as long, so code shared by both classes cannot rely on one Type value for it.
        /// </summary>
        public FilterCriteriaDto OfeiletisId = new()
        {
            Name = "OfeiletisId",
            Label = "Id Οφειλέτη",
            Type = "string",
            IsHiddenFromUI = true
        };
        public FilterCriteriaDto HmerominiaEkdosisApo = new()
        {
            Name = "HmerominiaEkdosisApo",
            Label = "Ημ. Έκδοσης Από",
            Type = "DateTime",
        };
        public FilterCriteriaDto HmerominiaEkdosisEos = new()
        {
            Name = "HmerominiaEkdosisEos",
            Label = "Ημ. Έκδοσης Έως",
            Type = "DateTime",
        };
        /// <summary>
        /// IsAtypoOikothen, EinaiEgkyro, HasApodeixh and IsAkyrotiko are the bool filters, and each
        /// gets its DataMap from GetBooleanDatamap.
        /// </summary>
        public FilterCriteriaDto IsAtypoOikothen = new()
        {
            Name = "IsAtypoOikothen",
            Label = "Άτυπα Οίκοθεν",
            Type = "bool",
            DataMap = GetBooleanDatamap()
        };

        public FilterCriteriaDto Perigrafi = new()
        {
            Name = "Perigrafi",
            Label = "Περιγραφή",
            Type = "string",
            IsSelected = true
        };
        public FilterCriteriaDto EfarmogiId = new()
        {
            Name = "EfarmogiId",
            Label = "Εφαρμογή",
            Type = "int"
        };
        public FilterCriteriaDto EinaiEgkyro = new()
        {
            Name = "EinaiEgkyro",
            Label = "Έγκυρο",
            Type = "bool",
            DataMap = GetBooleanDatamap(),
            IsSelected = true
        };
        /// <summary>
        /// IsSelected is set to false explicitly. HasApodeixh is the last entry GetFilters returns.
        /// </summary>
        public FilterCriteriaDto HasApodeixh = new()
        {
            Name = "HasApodeixh",
            Label = "Με Απόδειξη",
            Type = "bool",
            DataMap = GetBooleanDatamap(),
            IsSelected = false
        };
        public FilterCriteriaDto IsAkyrotiko = new()
        {
            Name = "IsAkyrotiko",
            Label = "Είναι Ακυρωτικό",
            Type = "bool",
            DataMap = GetBooleanDatamap()
        };
    }
}
