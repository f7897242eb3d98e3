/*
 * Maps the AnathesiPagiasEntolis table, with Id bound to the database column ID as its key. Each
 * row gathers reference and version numbers, the OfeilethsID with its name and AFM, the mandate
 * identification with its type, code and dates, an IBAN and BIC account, a second AFM, name and
 * address, activation and deactivation state, and DIAS and Xmo file links. DddXreosi.Info and the
 * EnergiPagiaEntoliView navigation both carry this type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Dias
{
    [Table("AnathesiPagiasEntolis")]
    public class AnathesiPagiasEntolis
    {
        // ID, VersionNo, ReferenceID

        [Column("ID")]
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// ReferenceID may be null, whereas VersionNo is a plain int that reads 0 until it is set.
        /// </summary>
        public int? ReferenceID { get; set; }
        public int VersionNo { get; set; }

        // OfeilethsID, OfeilethsEponymia, OfeilethsAFM, GiaLogariasmoTritou
        public long OfeilethsID { get; set; } 
        public string OfeilethsEponymia { get; set; }
        public string OfeilethsAFM { get; set; }
        public bool? GiaLogariasmoTritou { get; set; }


        // MandateIdentification, TyposAnathesis, TyposEggrafis, KodikosYphresias, Perigrafi, HmeromhniaEggrafhs, HmeromhniaYpografhs
        public string MandateIdentification { get; set; }
        public string TyposAnathesis { get; set; }
        public string TyposEggrafis { get; set; }
        public string KodikosYphresias { get; set; }
        public string Perigrafi { get; set; }
        /// <summary>
        /// HmeromhniaEggrafhs is non-nullable and holds DateTime.MinValue if never set, while the
        /// signature date below may stay null.
        /// </summary>
        public DateTime HmeromhniaEggrafhs { get; set; }
        public DateTime? HmeromhniaYpografhs { get; set; }


        // Trexon Logariasmos
        public string IBAN { get; set; }
        public string BIC { get; set; }


        public string AFM { get; set; }
        public string Eponymia { get; set; }

        public string Dieythynsh { get; set; }
        public string TK { get; set; }
        public string Poli { get; set; }
        public string Xora { get; set; }

        /// <summary>
        /// Both the activation and the deactivation dates are nullable, but KatastasiID is a
        /// non-nullable int that defaults to 0.
        /// </summary>
        public DateTime? HmeromhniaEnergopoihshs { get; set; }
        public DateTime? HmeromhniaApenergopoihshs { get; set; }
        public int KatastasiID { get; set; }
        public string AitiologiaApenergopoihshs { get; set; }

        // DIAS
        public string FileRef { get; set; }
        public string TransactionId { get; set; }
        public string SequenceType { get; set; }
        public string TransactionCode { get; set; }
        public string TelosTag { get; set; }
        /// <summary>
        /// DiasPainFileID and XmoFileId are nullable, so either file link can be missing regardless
        /// of whether its text fields hold values.
        /// </summary>
        public int? DiasPainFileID { get; set; }
        public string PstlAdrCtry { get; set; }
        public string CtryOfRes { get; set; }


        public string XmoFile { get; set; }
        public string XmoInstrId { get; set; }
        public int? XmoFileId { get; set; }
        public string CategoryCode { get; set; }
    }
}
