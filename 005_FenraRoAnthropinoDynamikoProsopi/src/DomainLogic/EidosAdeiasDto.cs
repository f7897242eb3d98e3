/*
 * Describes a leave type with its settings, filter rows and document templates. Most flags are
 * plain settable properties. ApaitountaiEggrafa, EcheiFiltra and the two list filter keys,
 * however, are computed from the two lists on every read. They therefore change whenever Filtra or
 * ProtypaEggrafa change, and they cannot be set directly.
 */
using System.Collections.Generic;
using System.Linq;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("EidosAdeias")]
    public class EidosAdeiasDto : EntityDto<int>
    {
        public string KodikosTaldevel { get; set; }
        public string Perigrafi { get; set; }
        public string? Scholio { get; set; }
        public TyposAdeias TyposAdeias { get; set; }
        public decimal ImeresOriou { get; set; }
        /// <summary>
        /// EinaiEnergo and PairneiProtocolStinYpovoli start true on a new object; every other
        /// settable flag starts false.
        /// </summary>
        public bool EinaiEnergo { get; set; } = true;
        public bool PairneiProtocolStinYpovoli { get; set; } = true;
        public EidosAdeiasElstat EidosAdeiasElstat { get; set; }
        public int? ImeraLixisProigoumenouYpoloipou { get; set; }
        public int? MinasLixisProigoumenouYpoloipou { get; set; }
        public int? ImeresEpitrepomenisYpovolisPrin { get; set; }
        public int? ImeresEpitrepomenisYpovolisMeta { get; set; }
        public int? ReportId { get; set; }
        public decimal? EtisioOrioGiaTypoAnaAitisi { get; set; }
        public bool MetranePantaSKKaiArgies { get; set; }
        public bool AnefApodochon { get; set; }
        public bool MiProsmetritheisa { get; set; }
        public bool EinaiAnarotiki { get; set; }
        public bool DenProsmetrataiSeAnarrotikes5Etias { get; set; }
        public bool EpitrepeteOriaia { get; set; }
        public bool ApaiteitaiApofasiEgkrisis { get; set; }
        public bool EinaiEpileximoApoErgazomenous { get; set; }
        public bool FainetaiStonPinakaOrion { get; set; }
        public bool ThaProtatheiGiaYgeionomiki { get; set; }
        public bool ProsmetrataiSanAnarrotikiPrinPaeiYgeionomiki { get; set; }
        public bool LeitourgeiMeStatheresImeres { get; set; }
        public bool EpitrepetaiMetaforaYpoloipou { get; set; }
        public bool EpitrepetaiDimiourgiaOrionMeMetaforaYpoloipou { get; set; }
        public bool SyndyazetaiMeAllaEidiAdeias { get; set; }
        /// <summary>
        /// True only when at least one template is marked Ypoxreotiko; an empty or null list gives
        /// false. The request-interval DTO has a settable flag with the matching prefixed name.
        /// </summary>
        public bool ApaitountaiEggrafa => ProtypaEggrafa?.Any(e => e.Ypoxreotiko) ?? false;
        /// <summary>
        /// True when at least one filter row exists; a null list gives false rather than throwing.
        /// </summary>
        public bool EcheiFiltra => Filtra?.Any() ?? false;
        /// <summary>
        /// Filter key of the list: true when the type has a system code.
        /// </summary>
        public bool exeiKodikoTaldevel => !string.IsNullOrEmpty(KodikosTaldevel);
        /// <summary>
        /// Filter key of the list: the filter kind of the first filter row, null with none.
        /// </summary>
        public int? typosFiltrouId => Filtra?.FirstOrDefault()?.TyposFiltrouEidousAdeiasId;
        /// <summary>
        /// Both lists start empty but can be replaced with null, which the computed members above
        /// treat as having no rows.
        /// </summary>
        public List<EidosAdeiasFiltroDto> Filtra { get; set; } = new List<EidosAdeiasFiltroDto>();
        public List<EidosAdeiasProtypoEggrafoDto> ProtypaEggrafa { get; set; } = new List<EidosAdeiasProtypoEggrafoDto>();
        public bool ProtinomenoEidosAdeiasSeKioskiMode { get; set; }
        public bool MetraeiSanKanoniki { get; set; }
        public bool MonoErgasimes { get; set; }
    }
}
