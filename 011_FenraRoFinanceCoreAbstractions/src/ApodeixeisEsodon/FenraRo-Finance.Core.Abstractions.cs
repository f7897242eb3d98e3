/*
 * Defines the filter set for a list screen, a flat data object for one row of charges, and a
 * status enum. Each filter is a public FilterCriteriaDto field built by its own initializer, so
 * every ApodeixeisEsodonListFilters instance owns separate criteria objects. GetFilters gathers
 * those same objects into a list for callers that treat the set through IListOfFilters. The DTO
 * and the enum carry data only and hold no logic.
 */
using System;
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon {
    /// <summary>
    /// Each criterion's Name repeats its field identifier as a plain string, so renaming a field
    /// does not rename the criterion, and the other way round. Type is also plain text naming a C#
    /// type, such as "List&lt;int&gt;" or "DateTime", not a real type.
    /// </summary>
    public class ApodeixeisEsodonListFilters : BaseListOfFilters, IListOfFilters
    {
        /// <summary>
        /// Criteria that leave IsSelected out keep whatever default FilterCriteriaDto gives it, so
        /// only those set here to true or false have an explicit value.
        /// </summary>
        public FilterCriteriaDto SeiraIds = new FilterCriteriaDto { Name = "SeiraIds", Label = "Σειρά", Type = "List<int>", IsSelected = true };

        public FilterCriteriaDto AA = new FilterCriteriaDto { Name = "AA", Label = "Α/Α", Type = "int", IsSelected = true };

        public FilterCriteriaDto AAApo = new FilterCriteriaDto { Name = "AAApo", Label = "Α/Α Από", Type = "int", IsSelected = true };

        public FilterCriteriaDto AAEos = new FilterCriteriaDto { Name = "AAEos", Label = "Α/Α Έως", Type = "int", IsSelected = true };

        public FilterCriteriaDto HmerominiaEkdosisApo = new FilterCriteriaDto { Name = "HmerominiaEkdosisApo", Label = "Ημ/νία Έκδοσης Από", Type = "DateTime" };

        public FilterCriteriaDto HmerominiaEkdosisEos = new FilterCriteriaDto { Name = "HmerominiaEkdosisEos", Label = "Ημ/νία Έκδοσης Έως", Type = "DateTime" };

        public FilterCriteriaDto HmerominiaApodosisApo = new FilterCriteriaDto { Name = "HmerominiaApodosisApo", Label = "Ημ/νία Απόδοσης Από", Type = "DateTime" };

        public FilterCriteriaDto HmerominiaApodosisEos = new FilterCriteriaDto { Name = "HmerominiaApodosisEos", Label = "Ημ/νία Απόδοσης Έως", Type = "DateTime" };

        public FilterCriteriaDto Grammatio = new FilterCriteriaDto { Name = "Grammatio", Label = "Με Γραμμάτιο Είσπραξης", Type = "bool" };

        public FilterCriteriaDto IsPos = new FilterCriteriaDto { Name = "IsPos", Label = "Είναι είσπραξη με POS", Type = "bool" };

        public FilterCriteriaDto PistosiTrapeza = new FilterCriteriaDto { Name = "PistosiTrapeza", Label = "Τράπεζα", Type = "List<int>", IsSelected = false };

        public FilterCriteriaDto TrapezikosLogariasmos = new FilterCriteriaDto { Name = "TrapezikosLogariasmos", Label = "Τραπεζικός Λογαριασμός", Type = "List<int>" };

        /// <summary>
        /// GetBooleanDatamap is called from a field initializer, which can only reach static
        /// members, so it must be a static helper from the base class.
        /// </summary>
        public FilterCriteriaDto EinaiEgkyro = new FilterCriteriaDto { Name = "EinaiEgkyro", Label = "Είναι Έγκυρο", Type = "bool", IsSelected = false, DataMap = GetBooleanDatamap(true) };

        public FilterCriteriaDto Akyrotiko = new FilterCriteriaDto { Name = "Akyrotiko", Label = "Είναι Ακυρωτικό", Type = "bool", IsSelected = false, DataMap = GetBooleanDatamap(true) };

        public FilterCriteriaDto TroposEispraxhsID = new FilterCriteriaDto { Name = "TroposEispraxhsID", Label = "Τρόπος Είσπραξης", Type = "short" };

        public FilterCriteriaDto EidosAxiografouID = new FilterCriteriaDto { Name = "EidosAxiografouID", Label = "Είδος Αξιογράφου", Type = "List<int>", IsSelected = false };

        public FilterCriteriaDto YpalilosID = new FilterCriteriaDto { Name = "YpalilosID", Label = "Εκδότης", Type = "List<int>", IsSelected = true };

        public FilterCriteriaDto Aitiologia = new FilterCriteriaDto { Name = "Aitiologia", Label = "Αιτιολογία", Type = "string", IsSelected = false };

        public FilterCriteriaDto hasHmeromhniaApodosis = new FilterCriteriaDto { Name = "hasHmeromhniaApodosis", Label = "Με Συμπληρωμένη Ημ/νία Απόδοσης", Type = "bool", IsSelected = false };

        public FilterCriteriaDto KA = new FilterCriteriaDto { Name = "KA", Label = "ΚΑ", Type = "string", IsSelected = true };

        public FilterCriteriaDto Kaids = new FilterCriteriaDto { Name = "Kaids", Label = "Επιλογή ΚΑ", Type = "List<long>" };

        public FilterCriteriaDto Eponymia = new FilterCriteriaDto { Name = "Eponymia", Label = "Επωνυμία", Type = "string", IsSelected = true };

        public FilterCriteriaDto AFM = new FilterCriteriaDto { Name = "AFM", Label = "ΑΦΜ", Type = "string", IsSelected = true };

        /// <summary>
        /// OfeiletisId and EtosId set IsHiddenFromUI, and EtosId also has no Label, unlike every
        /// other criterion.
        /// </summary>
        public FilterCriteriaDto OfeiletisId = new FilterCriteriaDto { Name = "OfeiletisId", Label = "Id Οφειλέτη", Type = "long", IsSelected = false, IsHiddenFromUI = true };

        public FilterCriteriaDto EtosId = new FilterCriteriaDto { Name = "EtosId", Type = "int", IsHiddenFromUI = true };


        /// <summary>
        /// A new list is built on each call, but it holds references to the instance's own fields,
        /// so any change made through the list also changes those fields.
        /// </summary>
        public override IList<FilterCriteriaDto> GetFilters()
        {
            // The list names all 25 fields by hand, so a newly added criterion field is left out
            // of the result until it is also added here.
            return new List<FilterCriteriaDto> { AA, AAApo, AAEos, AFM, Akyrotiko, Aitiologia, EidosAxiografouID,
                EinaiEgkyro, Eponymia, EtosId, Grammatio, hasHmeromhniaApodosis, HmerominiaApodosisApo,
                HmerominiaApodosisEos, HmerominiaEkdosisApo, HmerominiaEkdosisEos, IsPos, KA, Kaids,
                OfeiletisId, PistosiTrapeza, SeiraIds, TrapezikosLogariasmos, TroposEispraxhsID, YpalilosID };
        }
    }
}
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    /// <summary>
    /// Plain data holder with auto-properties and no validation. Nullable members may come back as
    /// null, while the non-nullable ones default to zero or to their type's default when they are
    /// not set.
    /// </summary>
    public class XreoseisGiaEispraxhParastatikouDto
    {
        public long ID { get; set; }
        public short? Katastasi { get; set; }
        public string Seira { get; set; }
        public int ArithmosTriplotipou { get; set; }
        public DateTime? HmerominiaEkdosis { get; set; }
        public string Perigrafi { get; set; }

        public string Ypalilos { get; set; }

        public int? EidosParastatikouID { get; set; }

        public string EidosParastatikouPerigrafi { get; set; }

        public decimal? PosoTriplotipou { get; set; }

        public int? ArthroGenLog { get; set; }

        public long OfeilethsID { get; set; }

        public string OfeiletisEponymia { get; set; }

        public string OfeiletisAFM { get; set; }

        public int? YpallilosID { get; set; }

        /// <summary>
        /// Eispraxthen and Ypoloipo are non-nullable decimals, so a missing value reads as 0 rather
        /// than null. Nothing here derives one from the other or from PosoTriplotipou.
        /// </summary>
        public decimal Eispraxthen { get; set; }

        public decimal Ypoloipo { get; set; }

        public int? TroposPliromisID { get; set; }

        public string TroposPliromisPerigrafis { get; set; }
}
}
namespace FenraRo.Finance.Core.Abstractions {
    /// <summary>
    /// The members have no explicit values, so they number 0 to 3 in the order they are declared.
    /// Reordering them changes any stored or compared integer value.
    /// </summary>
    public enum ConsoleAppStatus
    {
        /// <summary>
        /// Active is 0, so default(ConsoleAppStatus) and a status field that was never set both
        /// read as Active, not Undefined.
        /// </summary>
        Active,
        Undefined,
        Expired,
        NotIncluded
    }
}
