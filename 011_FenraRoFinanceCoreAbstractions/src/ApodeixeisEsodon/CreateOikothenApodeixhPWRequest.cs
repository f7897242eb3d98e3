/*
 * Request shape for an Oikothen ApodeixhEsodon, made of an Afm, a TransactionId, a service id, a
 * Perigrafi and a list of entries. Each entry has a KA, a Perigrafi and amounts.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateOikothenApodeixhPWRequest
    {
        public CreateOikothenApodeixhPWRequest()
        {
            Eggrafes = new List<CreateOikothenApodeixhPWRequestEntry>();
        }
        
        public string Afm { get; set; }
        public string TransactionId { get; set; }

        /// <summary>
        /// The field starts at PW, so an object whose property was never assigned reports PW.
        /// </summary>
        private string transactionServiceId = "PW";
        public string TransactionServiceId
        {
            get
            {

                // A null, empty or whitespace stored value reads back as PW. For example, setting
                // the property to an empty string and then reading it returns PW, not an empty
                // string.
                if (string.IsNullOrWhiteSpace(transactionServiceId))
                {
                    return "PW"; // Default value
                }
                return transactionServiceId;
            }
            set
            {
                // Null is accepted. A value longer than 4 characters throws, and the stored value
                // stays unchanged.
                if (value != null && value.Length > 4)
                {
                    throw new System.ArgumentException("TransactionServiceId max length is 4 characters");
                }
                transactionServiceId = value;
            }
        }

        public string Perigrafi { get; set; }

        public IList<CreateOikothenApodeixhPWRequestEntry> Eggrafes { get; set; }
    }

    public class CreateOikothenApodeixhPWRequestEntry
    {        
        public string KA { get; set; }
        public string Perigrafi { get; set; }
        public decimal Poso { get; set; }
        public decimal PosostoFpa { get; set; }
        public decimal PosoFpa { get; set; }
        public decimal SinolikoPoso { get; set; }
    }
}
