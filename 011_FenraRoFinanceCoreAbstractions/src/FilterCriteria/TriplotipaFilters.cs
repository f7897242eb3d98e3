/*
 * Declares the filter criteria for Triplotipa lists and for two printable document types as public
 * FilterCriteriaDto fields. GetFilters returns the list screen's 23 filters, and GetPrintFilters
 * picks a list by TiposEggrafou, returning null for any other type. Several fields carry a
 * SqlParameterName that differs from their Name, such as EtosId mapping to Xrisi, so the value
 * reaches the query under another name. Both methods put the same field objects into their lists,
 * so state set on one entry shows up wherever that entry is returned.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.FilterCriteria
{
    public class TriplotipaFilters : BaseListOfFilters, IListOfFilters
    {
        /// <summary>
        /// Returns 23 of the 30 fields. TroposPliromis, HasMyDataInvoiceMark, MyDataInvoiceMark,
        /// MeYpoloipo, HasFpa, HmeromhniaAnaforas and KathgoriaOfeilethId appear only in the print
        /// lists.
        /// </summary>
        public override IList<FilterCriteriaDto> GetFilters()
        {
            IList<FilterCriteriaDto> res = new List<FilterCriteriaDto>()
            {
                EtosId, OfeiletisId, ArithmosTriplotipou, ArithmosTriplotipouApo,ArithmosTriplotipouEos,TriplotipaSeiraIds,Perigrafi,EinaiEgkyro,Akyrotiko,Eponymia,AFM,HmerominiaEkdosisApo,HmerominiaEkdosisEos,IsKratiseon,KA,Kaids,EidosParastatikouEsodonId,SinolikoPosoApo,SinolikoPosoEos,YpalilosID,OnlyParastatikaEsodon,OnlyProkatavoles,EInvoiceAdam
            };
            return res;
        }

        /// <summary>
        /// Only Esoda_ParastatikaList and Esoda_ParastatikaMeYpoloipoList are handled. Any other
        /// TiposEggrafou returns null rather than an empty list, so callers must check for null
        /// before iterating.
        /// </summary>
        public override IList<FilterCriteriaDto> GetPrintFilters(TiposEggrafou tiposEggrafou)
        {
            switch (tiposEggrafou)
            {
                case TiposEggrafou.Esoda_ParastatikaList:
                    // Returns 16 filters, including MeYpoloipo, which is sent under the parameter
                    // HasYpoloipo.
                    return new List<FilterCriteriaDto>()
                    {
                        EtosId,ArithmosTriplotipou,EidosParastatikouEsodonId,KA,HmerominiaEkdosisApo,HmerominiaEkdosisEos,YpalilosID,TroposPliromis,HasMyDataInvoiceMark,MyDataInvoiceMark,AFM,HasFpa,HmeromhniaAnaforas,TriplotipaSeiraIds,MeYpoloipo,KathgoriaOfeilethId
                    };
                case TiposEggrafou.Esoda_ParastatikaMeYpoloipoList:
                    // Returns the same filters as the case above, in the same order, minus
                    // MeYpoloipo, which leaves 15.
                    return new List<FilterCriteriaDto>()
                    {
                        EtosId,ArithmosTriplotipou,EidosParastatikouEsodonId,KA,HmerominiaEkdosisApo,HmerominiaEkdosisEos,YpalilosID,TroposPliromis,HasMyDataInvoiceMark,MyDataInvoiceMark,AFM,HasFpa,HmeromhniaAnaforas,TriplotipaSeiraIds,KathgoriaOfeilethId
                    };
                default: return null;
            }
        }

        /// <summary>
        /// Sent to the query as Xrisi. Entries without a SqlParameterName, such as
        /// ArithmosTriplotipouApo, have no parameter name set in this class.
        /// </summary>
        public FilterCriteriaDto EtosId = new()
        {
            Name = "EtosId",
            Type = "int",
            SqlParameterName = "Xrisi",
            IsHiddenFromUI = true
        };

        /// <summary>
        /// Unlike EtosId, its SqlParameterName matches its Name.
        /// </summary>
        public FilterCriteriaDto ArithmosTriplotipou = new()
        {
            Name = "ArithmosTriplotipou",
            Label = "Α/Α",
            Type = "int",
            SqlParameterName = "ArithmosTriplotipou",
            IsSelected = true
        };
        public FilterCriteriaDto ArithmosTriplotipouApo = new()
        {
            Name = "ArithmosTriplotipouApo",
            Label = "Α/Α Από",
            Type = "int",
            IsSelected = false
        };
        public FilterCriteriaDto ArithmosTriplotipouEos = new()
        {
            Name = "ArithmosTriplotipouEos",
            Label = "Α/Α Έως",
            Type = "int",
            IsSelected = false
        };
        /// <summary>
        /// Carries a List&lt;int&gt; of series ids under the parameter SeiraIds.
        /// </summary>
        public FilterCriteriaDto TriplotipaSeiraIds = new()
        {
            Name = "TriplotipaSeiraIds",
            Label = "Σειρά",
            Type = "List<int>",
            SqlParameterName = "SeiraIds",
            IsSelected = true
        };
        public FilterCriteriaDto Perigrafi = new()
        {
            Name = "Perigrafi",
            Label = "Περιγραφή",
            Type = "string",
            IsSelected = false
        };
        public FilterCriteriaDto EinaiEgkyro = new()
        {
            Name = "EinaiEgkyro",
            Label = "Είναι Έγκυρο",
            Type = "bool",
            IsSelected = true,
            DataMap = GetBooleanDatamap()
        };
        public FilterCriteriaDto Akyrotiko = new()
        {
            Name = "Akyrotiko",
            Label = "Είναι Ακυρωτικό",
            Type = "bool",
            IsSelected = false,
            DataMap = GetBooleanDatamap()
        };
        public FilterCriteriaDto Eponymia = new()
        {
            Name = "Eponymia",
            Label = "Επωνυμία",
            Type = "string",
            IsSelected = true
        };
        /// <summary>
        /// Sent as OfeiletisAFM. Eponymia, just above, has no parameter name of its own.
        /// </summary>
        public FilterCriteriaDto AFM = new()
        {
            Name = "AFM",
            Label = "ΑΦΜ",
            Type = "string",
            SqlParameterName = "OfeiletisAFM",
            IsSelected = true
        };
        /// <summary>
        /// Typed long here, where OikothenFilters uses string for its filter of the same name. It
        /// is hidden from the UI.
        /// </summary>
        public FilterCriteriaDto OfeiletisId = new()
        {
            Name = "OfeiletisId",
            Label = "Id Οφειλέτη",
            Type = "long",
            IsSelected = false,
            IsHiddenFromUI = true
        };
        /// <summary>
        /// The issue date bounds map to startDate here and endDate below.
        /// </summary>
        public FilterCriteriaDto HmerominiaEkdosisApo = new()
        {
            Name = "HmerominiaEkdosisApo",
            Label = "Ημ. Έκδοσης Από",
            SqlParameterName = "startDate",
            Type = "DateTime",
        };

        public FilterCriteriaDto HmerominiaEkdosisEos = new()
        {
            Name = "HmerominiaEkdosisEos",
            Label = "Ημ. Έκδοσης Έως",
            SqlParameterName = "endDate",
            Type = "DateTime",
        };
        public FilterCriteriaDto KA = new()
        {
            Name = "KA",
            Label = "ΚΑ",
            Type = "string",
            IsSelected = true
        };
        public FilterCriteriaDto Kaids = new()
        {
            Name = "Kaids",
            Label = "Επιλογή ΚΑ",
            Type = "List<long>",
        };
        /// <summary>
        /// Carries a List&lt;int&gt; value under the singular parameter name EidosParastatikouID.
        /// </summary>
        public FilterCriteriaDto EidosParastatikouEsodonId = new()
        {
            Name = "EidosParastatikouEsodonId",
            Label = "Είδος Παραστατικού",
            Type = "List<int>",
            SqlParameterName = "EidosParastatikouID",
            IsSelected = true
        };
        public FilterCriteriaDto SinolikoPosoApo = new()
        {
            Name = "SinolikoPosoApo",
            Label = "Συνολικό ποσό από",
            Type = "decimal"
        };
        public FilterCriteriaDto SinolikoPosoEos = new()
        {
            Name = "SinolikoPosoEos",
            Label = "Συνολικό ποσό έως",
            Type = "decimal"
        };
        /// <summary>
        /// Sent under the parameter EkdotisID.
        /// </summary>
        public FilterCriteriaDto YpalilosID = new()
        {
            Name = "YpalilosID",
            Label = "Υπάλληλος",
            SqlParameterName = "EkdotisID",
            Type = "int"
        };
        /// <summary>
        /// Used only by the print lists, where it is sent as TroposPliromisID.
        /// </summary>
        public FilterCriteriaDto TroposPliromis = new()
        {
            Name = "TroposPliromis",
            Label = "Τρόπος πληρωμής",
            SqlParameterName = "TroposPliromisID",
            Type = "int"
        };
        public FilterCriteriaDto IsKratiseon = new()
        {
            Name = "IsKratiseon",
            Label = "Από κύκλωμα κρατήσεων",
            Type = "bool",
            DataMap = GetBooleanDatamap()
        };
        /// <summary>
        /// A bool paired with MyDataInvoiceMark below, which filters by the mark's text. Both are
        /// used only by the print lists.
        /// </summary>
        public FilterCriteriaDto HasMyDataInvoiceMark = new()
        {
            Name = "HasMyDataInvoiceMark",
            Label = "Έχει ανέβει στο MyData",
            Type = "bool",
            DataMap = GetBooleanDatamap()
        };
        public FilterCriteriaDto MyDataInvoiceMark = new()
        {
            Name = "MyDataInvoiceMark",
            Label = "ΜΑΡΚ MyData",
            Type = "string"
        };
        /// <summary>
        /// OnlyParastatikaEsodon comes before OnlyProkatavoles in GetFilters, the reverse of their
        /// declaration order.
        /// </summary>
        public FilterCriteriaDto OnlyProkatavoles = new()
        {
            Name = "OnlyProkatavoles",
            Label = "Προκαταβολές",
            Type = "bool",
            DataMap = GetBooleanDatamap()
        };
        public FilterCriteriaDto OnlyParastatikaEsodon = new()
        {
            Name = "OnlyParastatikaEsodon",
            Label = "Μόνο παραστατικά εσόδων",
            Type = "bool",
            DataMap = GetBooleanDatamap()
        };
        /// <summary>
        /// Used only by the Esoda_ParastatikaList print case, and sent as HasYpoloipo.
        /// </summary>
        public FilterCriteriaDto MeYpoloipo = new()
        {
            Name = "MeYpoloipo",
            Label = "Με υπόλοιπο",
            Type = "bool",
            SqlParameterName = "HasYpoloipo",
            DataMap = GetBooleanDatamap()
        };
        /// <summary>
        /// Used only by the print lists, under a parameter of the same name.
        /// </summary>
        public FilterCriteriaDto HasFpa = new()
        {
            Name = "HasFpa",
            Label = "Με Φ.Π.Α.",
            Type = "bool",
            SqlParameterName = "HasFpa",
            DataMap = GetBooleanDatamap()
        };
        /// <summary>
        /// Used only by the print lists, under a parameter of the same name.
        /// </summary>
        public FilterCriteriaDto HmeromhniaAnaforas = new()
        {
            Name = "HmeromhniaAnaforas",
            Label = "Ημερομηνία αναφοράς",
            Type = "Datetime",
            SqlParameterName = "HmeromhniaAnaforas"
        };
        /// <summary>
        /// Typed long and sent as KathgoriaOfeilethID. It appears in both print lists.
        /// </summary>
        public FilterCriteriaDto KathgoriaOfeilethId = new()
        {
            Name = "KathgoriaOfeilethId",
            Label = "Κατηγορία οφειλέτη",
            SqlParameterName = "KathgoriaOfeilethID",
            Type = "long"
        };
        /// <summary>
        /// EInvoiceAdam is the last entry of GetFilters and has no SqlParameterName.
        /// </summary>
        public FilterCriteriaDto EInvoiceAdam = new()
        {
            Name = "EInvoiceAdam",
            Label = "ΑΔΑΜ Ηλ. Τιμολ.",
            Type = "string"
        };

    }
}
