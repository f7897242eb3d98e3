/*
 * Flattens one Grammatio record for transfer: its identity and numbering through Id, SeiraID and
 * Arithmos, the Ofeileths details copied into plain string fields, the Axiografo, bank-account and
 * Kathimerinou fields, and its lines in Eggrafes. It is a property bag implementing IDto with no
 * logic, so which fields get filled, and how they agree with each other, is decided by the code
 * that builds it.
 */
using System;
using System.Collections.Generic;
using FenraRo.Core.Models;

namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class GrammatioDto : IDto
    {
        public long Id { get; set; }
        public int SeiraID { get; set; }
        public int Arithmos { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }
        public int XrisiID { get; set; }
        public int YpallilosID { get; set; }
        public int? AitiologiaId { get; set; }
        public string Perigrafi { get; set; }
        public bool EinaiEgkyro { get; set; }
        /// <summary>
        /// Nullable, so a record without an Ofeileths has no ID here, and the Ofeileths string
        /// fields below may then stay null.
        /// </summary>
        public long? OfeilethsID { get; set; }
        public string OfeilethsEponymia { get; set; }
        public string OfeilethsEponymo { get; set; }
        public string OfeilethsOnoma { get; set; }
        public string OfeilethsKodikos { get; set; }
        public string OfeilethsAFM { get; set; }
        public string OfeilethsXoraAfm { get; set; }
        public string ComputedAfm { get; set; }
        public string OfeilethsDOY { get; set; }
        public string OfeilethsEpaggelma { get; set; }
        public string OfeilethsOdos { get; set; }
        public string OfelethsArithmos { get; set; }
        public string OfeilethsPoli { get; set; }
        public string OfeilethsTK { get; set; }
        public string OfeilethsTilefono { get; set; }
        /// <summary>
        /// A nullable bool, so null is a third state that differs from false.
        /// </summary>
        public bool? ApoKleisimoTamiou { get; set; }
        public bool Akyrotiko { get; set; }
        public short? EidosEispraksisID { get; set; }
        public int? EidosAxiografouGrammatiouID { get; set; }
        /// <summary>
        /// These fields have no defaults, so they stay null unless the builder sets them.
        /// </summary>
        public string AxiografoArithmos { get; set; }
        public string AxiografoEkdotis { get; set; }
        public int? AxiografoTrapezaID { get; set; }
        public DateTime? AxiografoHmEkdosis { get; set; }
        public DateTime? AxiografoHmExoflisis { get; set; }
        public int? ArithmosKathimerinou { get; set; }
        public short? TroposEispraxhsID { get; set; }
        public int? TrapezikosLogariasmosID { get; set; }
        public string TrapezikosLogariasmosArithmos { get; set; }
        public string TrapezikosLogariasmosTrapeza { get; set; }
        public DateTime? PistosiHmKatathesis { get; set; }
        public DateTime? HmeromhniaKataxorisisKathimerinou { get; set; }
        public int? KatigoriaOfeiletiId { get; set; }
        public int? ExtreID { get; set; }
        public int? ApofasiPropliromisID { get; set; }
        public long? ParastatikoEsodonID { get; set; }

        public string SeiraAaPouAkironei { get; set; }
       
        /// <summary>
        /// Has no initializer, so it is null rather than empty unless assigned; check it before
        /// iterating.
        /// </summary>
        public IList<GrammatioEggrafiDto> Eggrafes { get; set; }
    }
}
