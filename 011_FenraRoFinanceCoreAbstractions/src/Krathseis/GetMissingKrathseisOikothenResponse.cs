/*
 * Response type built on the shared Response base, carrying two collections: OikothenEggrafhDto
 * entries and KrathshOikothenDto rows. Each KrathshOikothenDto keeps Pososto and Poso as separate
 * decimals, holds an optional SxetikiKrathshID, and has two enum settings.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Krathseis
{
    public class GetMissingKrathseisOikothenResponse : Response
    {
        public ICollection<OikothenEggrafhDto> Eggrafes { get; set; }

        public ICollection<KrathshOikothenDto> Krathseis { get; set; }
    }

    public class KrathshOikothenDto
    {
        public int Id { get; set; }

        public int EtosId { get; set; }

        public bool IsEsoda { get; set; }

        public string Perigrafi { get; set; }

        public decimal Pososto { get; set; }

        public decimal Poso { get; set; }

        public long KAEsodonID { get; set; }

        /// <summary>
        /// Nullable int like Id, unlike the non-nullable long SxetikosKaid below, which always has
        /// a value.
        /// </summary>
        public int? SxetikiKrathshID { get; set; }

        public KrathshOikothenPanoStoPosoEnum PanoStoPoso { get; set; }

        public KrathshOikothenProsthetikiEnum Prosthetiki { get; set; }

        public long SxetikosKaid { get; set; }

        public string SxetikosKa { get; set; }

        public bool Auto { get; set; }
    }
}
