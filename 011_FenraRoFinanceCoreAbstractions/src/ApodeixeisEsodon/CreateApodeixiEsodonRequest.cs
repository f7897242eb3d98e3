/*
 * Defines the request bodies for creating an ApodeixhEsodon. CreateApodeixiEsodonBaseRequest holds
 * the fields that every variant shares, and its two Dias setters enforce length limits by throwing
 * ArgumentException. CreateApodeixiEsodonRequest adds a list of CreateApodeixiEsodonRequestEntry,
 * and each entry points at its source line through one of three nullable ids.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateApodeixiEsodonRequest : CreateApodeixiEsodonBaseRequest
    {
        public CreateApodeixiEsodonRequest()
        {
            // Starts with an empty list so callers can add entries without a null check. The
            // public setter still lets a caller replace it with null.
            Eggrafes = new List<CreateApodeixiEsodonRequestEntry>();
        }

        public IList<CreateApodeixiEsodonRequestEntry> Eggrafes { get; set; }
    }
    
    public abstract class CreateApodeixiEsodonBaseRequest : Generic.Dtos.EsodaBaseCreateRequest
    {
        public int? YpalilosID { get; set; }
        public int? SeiraId { get; set; }       

        public bool? IsPos { get; set; }


        private string diasService;
        private string diasTxnId;

        public string DiasService
        {
            get { return diasService; }
            set
            {
                // Null is accepted. A 5-character value such as ABCDE throws before the field is
                // assigned, so the previous value stays.
                if (value != null && value.Length > 4)
                {
                    throw new ArgumentException("DiasService has max length of 4 characters");
                }
                diasService = value;
            }
        }
        
        public string DiasTxnId
        {
            get { return diasTxnId; }
            set
            {
                // Same rule as DiasService but with a limit of 50: a 50-character value is kept
                // and a 51-character value throws.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentException("DiasTxnId has max length of 50 characters");
                }
                diasTxnId = value;
            }
        }
        public CreatePdfRequest PdfRequest { get; set; }

        public PistosiTrapezikouLogariasmouDto? PistosiTrapezikouLogariasmou {  get; set; }
    }

    public class CreateApodeixiEsodonRequestEntry
    {
        public long? OikothenEggrafiId { get; set; }
        public long? XrimatikosKatalogosEggrafesId { get; set; }
        public long? ParastatikoEsodonEggrafiId { get; set; }
        public bool? IsProsafxisi { get; set; }
        public string Perigrafi { get; set; }
        public string KA { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal PosoEispraxis { get; set; }
    }
}
