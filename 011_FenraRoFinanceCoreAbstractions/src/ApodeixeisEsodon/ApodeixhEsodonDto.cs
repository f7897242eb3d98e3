/*
 * Carries one record as a flat data shape. It has header and numbering fields, axiografo details,
 * a block of Ofeilethς-prefixed identity and address strings, bank details, MyData fields and a
 * collection of ApodeixhEsodonEggrafiDto lines. Non-nullable members always hold a value: 0, false
 * or DateTime.MinValue until set. Nullable members can be absent. The class holds no logic, so any
 * meaning or consistency between fields comes from whoever fills or reads it.
 */
using FenraRo.Finance.Core.Abstractions.Grammatia;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixhEsodonDto
    {
        public int Id { get; set; }
        public int Etos { get; set; }
        public int? SeiraId { get; set; }
        public string SeiraPerigrafi { get; set; }
        public int AA { get; set; }
        public DateTime HmeromhniaEkdosis { get; set; }
        public DateTime? HmerominiaApodosis { get; set; }
        public int EidosApodeixhsID { get; set; }
        public int EtosXrisisID { get; set; }
        public int? EidosAxiografouID { get; set; }
        public string AxiografoEkdotis { get; set; }
        public string AxiografoArithmos { get; set; }
        public int? AxiografoTrapezaID { get; set; }
        public DateTime? AxiografoHmEkdosis { get; set; }
        public DateTime? AxiografoHmExoflisis { get; set; }
        public string Aitiologia { get; set; }
        /// <summary>
        /// Akyrotiko and EinaiEgkyro are separate plain bools, and both start as false. Nothing
        /// here keeps them in step with each other or with AkyromeniApodeixhID.
        /// </summary>
        public bool Akyrotiko { get; set; }
        public string AitiologiaAkirosis { get; set; }

        public int YpalilosID { get; set; }
        public string Ypalilos { get; set; }

        public short TroposEispraxhsID { get; set; }

        /// <summary>
        /// A long, while this record's own Id is an int. A caller copying ids between the two must
        /// keep the widths apart.
        /// </summary>
        public long OfeilethsId { get; set; }
        public string OfeilethsEponymia { get; set; }
        public string OfeilethsOnoma { get; set; }
        public string OfeilethsEponymo { get; set; }
        public string OfeilethsAFM { get; set; }
        public string OfeilethsXoraAfm { get; set; }

        /// <summary>
        /// A separately settable string. Nothing in this class derives it from OfeilethsAFM or
        /// OfeilethsXoraAfm.
        /// </summary>
        public string ComputedAfm { get; set; }

        public string OfeilethsDOY { get; set; }
        public string OfeilethsEpaggelma { get; set; }
        public string OfeilethsTilefono { get; set; }
        public string OfeilethsFax { get; set; }
        public string OfeilethsKodikos { get; set; }
        public string OfeilethsOdos { get; set; }
        public string OfeilethsPoli { get; set; }
        public string OfeilethsTK { get; set; }
        public string OfeilethsArithmos { get; set; }
        public string PistosiTrapeza { get; set; }
        public string PistosiArithmos { get; set; }
        public string PistosiAAKinisis { get; set; }

        public bool EinaiEgkyro { get; set; }
        public DateTime? HmeromhniaMetabolhs { get; set; }
        public System.DateTime? HmerominiaYpologismouProsafksis { get; set; }
        public string Sxolia { get; set; }
        public int? TrapezikosLogariasmosId { get; set; }
        public string TrapezikosLogariasmosArithmos { get; set; }
        public string TrapezaPerigrafi { get; set; }

        public bool? IsPos { get; set; }
        public long? AkyromeniApodeixhID { get; set; }
        /// <summary>
        /// A nested GrammatioDto from the Grammatia namespace. It is null unless a caller assigns
        /// one.
        /// </summary>
        public GrammatioDto Grammatio { get; set; }

        /// <summary>
        /// Each MyData member is nullable or a string, so a record that never had them filled
        /// carries null in all four.
        /// </summary>
        public long? MyDataInvoiceMark { get; set; }
        public string MyDataInvoiceUID { get; set; }
        public string MyDataQRCode { get; set; }
        public string MyDataInvoiceType { get; set; }

        public bool? SendToMyDATA { get; set; }
        public string DiasService { get; set; }

        /// <summary>
        /// Not created by a constructor, so Eggrafes is null until assigned. Iterating it without a
        /// check throws on a fresh instance.
        /// </summary>
        public ICollection<ApodeixhEsodonEggrafiDto> Eggrafes { get; set; }
    }
}
