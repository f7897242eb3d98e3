using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    /// <summary>
    /// Charge shown for collection, with current amounts and the portion to be collected now.
    /// </summary>
    public class XreoseisGiaEispraxhKatalogouDto
    {

        public DateTime HmeromhniaAnaforas { get; set; }
        public short EidosXreosisID { get; set; }
        public long XreosiID { get; set; }
        public string AAXreosis { get; set; }
        /// <summary>
        /// AA number alone when KA is blank, else "AA - KA", e.g. "12" and "02" give "12 - 02".
        /// </summary>
        public string StoicheiaXreosis { get { return AAXreosis + (string.IsNullOrWhiteSpace(KA) ? "" : " - " + KA); } }


        public string Perigrafi { get; set; }
        public string KA { get; set; }
        public long? KAID { get; set; }
        public DateTime? HmerominiaLixis { get; set; }

        public decimal PosostoFPA { get; set; }
        public decimal PrecalculatedProsafksisi { get; set; }
        /// <summary>
        /// Only the surcharge added since the precalculated one, e.g. current 15 and precalculated
        /// 10 give 5.
        /// </summary>
        public decimal CurrentProsafksisiYperimerias { get { return this.CurrentProsafksisi - this.PrecalculatedProsafksisi; } }

        ///<summary>
        ///Camulative prosafxisi based on current date
        ///</summary>
        public decimal CurrentProsafksisi { get; set; }
        public decimal CurrentKatharoPoso { get; set; }
        public decimal CurrentKrathseis { get; set; }
        public decimal CurrentSynolo { get; set; }

        ///<summary>
        ///Katharo poso based on CurrentDate - EidosAnalisis and EidosPosouEispraxis
        ///</summary>
        public decimal EispraksiKatharoPoso { get; set; }
        public decimal EispraksiPosoKratiseon { get; set; }
        public decimal EispraksiPosoPrecalculatedProsafxisis { get; set; }
        public decimal EispraxiPosoProsafxisisYperimerias { get; set; }
        /// <summary>
        /// Total surcharge collected = precalculated part + overdue part, e.g. 10 + 5 = 15.
        /// </summary>
        public decimal EispraksiProsafksisiSynolo { get { return EispraksiPosoPrecalculatedProsafxisis + EispraxiPosoProsafxisisYperimerias; } }
        public decimal EispraksiSynolo { get; set; }

        public long OfeilethsID { get; set; }
        public string Eponymia { get; set; }

        public bool Selected { get; set; }
        public bool ProsafksisiAll { get; set; }

        /// <summary>
        /// Η χρέωση είναι εμφανιζόμενη από το μηχανισμό
        /// </summary>
        public bool IsUserCalculated { get; set; }
        public bool IsBebaiomeno { get; set; }
        public bool EkptosiPreApplied { get; set; }
        /// <summary>
        /// Charge types 5 and 7 count as facilitation charges.
        /// </summary>
        public bool IsDiefkolinsi { get { return (this.EidosXreosisID == 5 || this.EidosXreosisID == 7); } }

        ///<summary>
        ///Ορίζει αν είναι επιλέξιμη για είσπραξη προτίμου διευκόλυνσης χρέωση. Για να είναι εισπράξημη προτίμου απαιτήτε να έχει είσπραχθεί ³από μια ελάσχιστη δόση είσπραξης
        ///</summary>
        public bool IsEispraxiProtsimouDiefkolinisiEnabled { get; set; } = true;
        public bool IsEispraxiKratiseonEnabled { get; set; } = true;

        public TroposAnalisisPosouEispraxis TroposAnalisisPosouEispraxis { get; set; } = TroposAnalisisPosouEispraxis.SinolikoPoso;
    }
}
