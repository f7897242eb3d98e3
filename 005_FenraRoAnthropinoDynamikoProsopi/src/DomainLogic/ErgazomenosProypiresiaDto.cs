/*
 * Defines two DTOs. ErgazomenosProypiresiaDto is an EntityDto<int> that also implements
 * IDiastimaMisthologiou and holds the dates, day counts, hour figures and flags of one
 * ErgazomenosProypiresia record. ErgazomenosProypiresiaSymvasiDto extends it with a SymvasiId, a
 * flag and a second start date. Both are plain property bags: SynoloImeron and
 * SynoloOronApascholisis are stored values and are not computed here from Apo, Eos or the hour
 * fields.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgazomenosProypiresia")]

    public class ErgazomenosProypiresiaDto : EntityDto<int>, IDiastimaMisthologiou
    {
        public string Perigrafi { get; set; }
        public string Thesi { get; set; }
        public string Scholia { get; set; }
        public int ErgazomenosId { get; set; }
        public DateTime? IschysApo { get; set; }
        public EidosProypiresias EidosProypiresias { get; set; }
        public ProelefsiProypiresias? ProelefsiProypiresias { get; set; }
        public EidosApascholisis EidosApascholisis { get; set; }
        public DateTime? ImerominiaApofasisYpiresiakou { get; set; }
        public string ArithmosApofasisYpiresiakou { get; set; }

        public int ImeresErgasias { get; set; }
        /// <summary>
        /// Apo and Eos are both nullable, so either bound may be absent.
        /// </summary>
        public DateTime? Apo { get; set; }
        public DateTime? Eos { get; set; }
        public int SynoloImeron { get; set; }
        /// <summary>
        /// The hour fields are non-nullable decimals, so an unset value reads 0 rather than null.
        /// </summary>
        public decimal OresApascholisisPrin { get; set; }
        public decimal OresApascholisisMeta { get; set; }
        public decimal SynoloOronApascholisis { get; set; }
        public int? MoriodotoumeniThesiEfthinisId { get; set; }
        public bool EinaiEkselisomeniStoSimera { get; set; }
        public bool Klimakia { get; set; }
        public bool Vathmoi { get; set; }
        public bool Varea { get; set; }
        public bool Pragmatika { get; set; }
        public bool AnthygieinaKanonikis { get; set; }
        public int? AitiologiaProypiresiasId { get; set; }
    }

    public class ErgazomenosProypiresiaSymvasiDto : ErgazomenosProypiresiaDto
    {
        public int SymvasiId { get; set; }
        public bool IsSymvasiEnergisProslipsis { get; set; }

        /// <summary>
        /// A non-nullable DateTime, unlike IschysApo, so an instance that never sets it reads
        /// DateTime.MinValue.
        /// </summary>
        public DateTime IschysApoVarea { get; set; }
    }
}
