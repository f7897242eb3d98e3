/*
 * DiakanonismosDto is a flat summary of one Diakanonismos, holding its state, the debtor's
 * identity fields and its money totals. XreoseisProsDiakanonismoSelection is a separate IDto that
 * holds one selectable option together with its amounts.
 */
using FenraRo.Core.Models;
using System;

namespace FenraRo.Finance.Core.Abstractions.Diakanonismoi
{
    public class DiakanonismosDto : IDto
    {
        public int Id { get; set; }
        public int KatastasiId { get; set; }
        public string KatastatsiPerigrafi { get; set; }
        public bool IsAitisi { get; set; }
        public int? AA { get; set; }
        public string Aitiologia { get; set; }
        public DateTime? Hmerominia { get; set; }
        /// <summary>
        /// OfeiletisId is a non-nullable long, the same width as the nullable OfeilethsId in
        /// CreateDiagrafiRequest.
        /// </summary>
        public long OfeiletisId { get; set; }
        public string Eponymia { get; set; }
        public string Afm { get; set; }
        public string OfeilethsXoraAfm { get; set; }
        public string ComputedAfm { get; set; }
        public int ArithmosDoseon { get; set; }
        /// <summary>
        /// SinolikoPoso, Eispraxthen and Ypoloipo are non-nullable decimals, so an unset value
        /// reads as 0, not null.
        /// </summary>
        public decimal SinolikoPoso { get; set; }
        public decimal Eispraxthen { get; set; }
        public decimal Ypoloipo { get; set; }
        public string ProviderKey { get; set; }
    }


    public class XreoseisProsDiakanonismoSelection : IDto
    {
        /// <summary>
        /// Mode is a plain int with no enum, so nothing in this class limits which values it may
        /// take.
        /// </summary>
        public int Mode { get; set; }
        public string Perigrafi { get; set; }
        public decimal YpoloipoKatharo { get; set; }
        public decimal Prosafksiseis { get; set; }
        public decimal Synolo { get; set; }

    }
}
