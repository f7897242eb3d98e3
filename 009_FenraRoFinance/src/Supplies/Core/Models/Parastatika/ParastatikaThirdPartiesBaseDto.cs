/*
 * Holds the shared fields of the three third-party DTOs that derive from it. HmeromhniaEkdosis is
 * non-nullable and stays DateTime.MinValue when unset.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;

    public class ParastatikaThirdPartiesBaseDto
    {
        public int Id { get; set; }
        public string Arithmos { get; set; }
        public string Seira { get; set; }
        public DateTime HmeromhniaEkdosis { get; set; }

        public string Aitiologia { get; set; }
        public string SynalasomenosEponymia { get; set; }
        public string SynalasomenosAfm { get; set; }

        
    }
}
