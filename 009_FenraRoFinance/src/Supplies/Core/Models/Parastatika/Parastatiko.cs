/*
 * Maps table Parastatika, the parent row that ProionParastatikou and KrathshParastatikou point to
 * through ParastatikoID. It stores its own set of Synalasomenos* text columns next to the optional
 * Synalasomenos navigation. It exposes two InverseProperty collections, Eggrafes and
 * KrathseisParastatikou, which the mapper fills from the child rows' Parastatiko navigations when
 * those rows are loaded. EidosParastatikouId is a required int with a navigation; most other
 * references are nullable ints with no navigation declared.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using FenraRo.Finance.Supplies.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    

    [Table("Parastatika")]
    public class Parastatiko
    {
        [Column("ParastatikoID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        /// <summary>
        /// This field is non-nullable, so every row names an EidosParastatikou, and an unset value
        /// is sent as 0.
        /// </summary>
        [Column("EidosParastatikouID")]
        public int EidosParastatikouId { get; set; }

        [Column("SkoposDiakinisisID")]
        public Nullable<int> SkoposDiakinisisId { get; set; }

        [Column("TroposApostolisID")]
        public Nullable<int> TroposApostolisId { get; set; }

        [Column("TroposPliromisID")]
        public Nullable<int> TroposPliromisId { get; set; }

        public string ToposProorismouPerigrafi { get; set; }

        public string ToposFortosisPerigrafi { get; set; }

        public string Paratiriseis { get; set; }

        /// <summary>
        /// SynalasomenosId is nullable, so the Synalasomenos navigation is optional.
        /// </summary>
        [Column("SynalasomenosID")]
        public Nullable<int> SynalasomenosId { get; set; }

        public Nullable<System.DateTime> HmerominiaKataxorisis { get; set; }

        public Nullable<System.DateTime> HmerominiaParalavis { get; set; }

        public Nullable<System.DateTime> HmerominiaApostolis { get; set; }

        /// <summary>
        /// HmeromhniaEkdosis is the only non-nullable date here. If never set, it holds
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime HmeromhniaEkdosis { get; set; }

        public string Arithmos { get; set; }

        public string Seira { get; set; }

        /// <summary>
        /// The Synalasomenos* strings are columns of this table. They are still readable when the
        /// Synalasomenos navigation is null or not loaded.
        /// </summary>
        [Column("SynalasomenosDOY")]
        public string SynalasomenosDoy { get; set; }

        public string SynalasomenosOnoma { get; set; }

        public string SynalasomenosEponimo { get; set; }

        public string SynalasomenosEponymia { get; set; }

        public string SynalasomenosEpaggelma { get; set; }

        [Column("SynalasomenosAFM")]
        public string SynalasomenosAfm { get; set; }

        public string SynalasomenosTelephone { get; set; }

        [Column("SynalasomenosFAX")]
        public string SynalasomenosFax { get; set; }

        public string SynalasomenosKodikos { get; set; }

        public string SynalasomenosOdos { get; set; }

        public string SynalasomenosPoli { get; set; }

        public string SynalasomenosTK { get; set; }

        public string SynalasomenosNumero { get; set; }

        public Nullable<System.DateTime> HmerominiaMetabolhs { get; set; }

        /// <summary>
        /// Krathseis is a non-nullable decimal stored on the header. Nothing here keeps it in step
        /// with the KrathseisParastatikou rows.
        /// </summary>
        public decimal Krathseis { get; set; }

        /// <summary>
        /// The property EtosId reads column EtosXrisis. LINQ queries use the property name, while
        /// raw SQL must use the column name.
        /// </summary>
        [Column("EtosXrisis")]
        public Nullable<int> EtosId { get; set; }

        public Nullable<int> KataxoritisID { get; set; }

        public Nullable<int> YpefthinosParalabisID { get; set; }

        public Nullable<bool> IsOraEkdosisKenh { get; set; }

        public string Aitiologia { get; set; }

        /// <summary>
        /// No Column attribute is present, so the lowercase-leading property name is also the
        /// column name.
        /// </summary>
        public Nullable<int> parastatikoProigoumenouEtousID { get; set; }

        public Nullable<int> EidosDapanisID { get; set; }
        public Nullable<int> SimvasiID { get; set; }

        public Nullable<int> ParaggeliaID { get; set; }

        /// <summary>
        /// KEPYO and the two KEPYO_ variants below are independent nullable flags. Nothing here
        /// stops more than one of them being true.
        /// </summary>
        public Nullable<bool> KEPYO { get; set; }

        public Nullable<System.DateTime> HmeromhniaYpoxreosisExoflisis { get; set; }

        public Nullable<int> ErgasiakiSxesiID { get; set; }
        public Nullable<int> MisthMinasAnaforas { get; set; }

        public Nullable<int> FPAMonth { get; set; }

        public Nullable<int> DiaxeiristisPagiasID { get; set; }

        public Nullable<bool> KEPYO_Sigkentrotika { get; set; }

        public Nullable<bool> KEPYO_byTrimina { get; set; }

        public Nullable<bool> isNomimiYpervasi { get; set; }

        /// <summary>
        /// ParastatikoParagrafisID and DependsOnParastatikoID name other Parastatiko keys as plain
        /// nullable ints, with no navigation declared.
        /// </summary>
        public Nullable<int> ParastatikoParagrafisID { get; set; }

        public string AAParagrafis { get; set; }

        public Nullable<int> DependsOnParastatikoID { get; set; }

        public Nullable<int> MinDeltio_KatigoriaYpoxreosisID { get; set; }

        public Nullable<bool> CAS { get; set; }

        public string AitiologiaMiExoflisis { get; set; }

        public Nullable<DateTime> HmeromniniaProvlepomenisExoflisis { get; set; }


        public Nullable<bool> MitrooDesmefseon_showNoApproved { get; set; }

        public Nullable<DateTime> HmerominiaMitroouDesmefseon { get; set; }
        public Nullable<bool> IsEmporikiSynallagi { get; set; }

        public Nullable<bool> SynalasomenosIsExoteriko { get; set; }
        public Nullable<bool> IsProkatavoliMisthodosias { get; set; }
        /// <summary>
        /// MyDataInvoiceMark is a nullable long, unlike the int ids around it; MyDataInvoiceUID
        /// beside it is kept as a string.
        /// </summary>
        public Nullable<long> MyDataInvoiceMark { get; set; }

        public string MyDataInvoiceUID { get; set; }

        [ForeignKey("SynalasomenosId")]
        public Synalasomenos Synalasomenos { get; set; }

        /// <summary>
        /// Eggrafes starts as an empty list, so new instances can take lines before they are saved.
        /// The mapper adds ProionParastatikou rows whose Parastatiko navigation points here.
        /// </summary>
        [InverseProperty("Parastatiko")] 
        public IList<ProionParastatikou> Eggrafes { get; set; } = new List<ProionParastatikou>();

        [ForeignKey("EidosParastatikouId")]
        public EidosParastatikou EidosParastatikou { get; set; }

        /// <summary>
        /// This collection is also initialised empty. It pairs with KrathshParastatikou.Parastatiko
        /// through InverseProperty.
        /// </summary>
        [InverseProperty("Parastatiko")]
        public IList<KrathshParastatikou> KrathseisParastatikou { get; set; } = new List<KrathshParastatikou>();

    }

    
}
