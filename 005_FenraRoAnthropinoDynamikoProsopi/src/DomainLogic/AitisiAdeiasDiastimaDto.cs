/*
 * Carries one interval of a leave request together with a flattened copy of its leave type's
 * settings, so code handling the interval can read those settings without loading the type itself.
 * The EidosAdeias-prefixed booleans and nullable day counts are plain settable properties. Most of
 * them share a name, minus the prefix, with a property of EidosAdeiasDto, but nothing in this
 * class keeps the two in step. The copy constructor and CopyFrom duplicate an interval field by
 * field, and they carry over only the members CopyFrom names.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("AitisiAdeiasDiastima")]
    public class AitisiAdeiasDiastimaDto : AitisiAdeiasDiastimaBaseDto
    {
        /// <summary>
        /// Holds base-type intervals and has no initializer, so it is null on a new object;
        /// CopyFrom neither copies it nor clears it.
        /// </summary>
        public List<AitisiAdeiasDiastimaBaseDto> Anakliseis { get; set; }
        public bool EidosAdeiasEinaiKanoniki { get; set; }
        public bool EidosAdeiasMetranePantaSKKaiArgies { get; set; }
        public bool EidosAdeiasAnefApodochon { get; set; }
        public bool EidosAdeiasMiProsmetritheisa { get; set; }
        public bool EidosAdeiasEinaiAnarotiki { get; set; }
        public bool EidosAdeiasDenProsmetrataiSeAnarrotikes5Etias { get; set; }
        public bool EidosAdeiasEpitrepeteOriaia { get; set; }
        public bool EidosAdeiasApaiteitaiApofasiEgkrisis { get; set; }
        public bool EidosAdeiasEinaiEpileximoApoErgazomenous { get; set; }
        public bool EidosAdeiasFainetaiStonPinakaOrion { get; set; }
        public bool EidosAdeiasThaProtatheiGiaYgeionomiki { get; set; }
        public bool EidosAdeiasProsmetrataiSanAnarrotikiPrinPaeiYgeionomiki { get; set; }
        public bool EidosAdeiasKanonikiLeitourgeiMeStatheresImeres { get; set; }
        public bool EidosAdeiasKanonikiEpitrepetaiMetaforaYpoloipou { get; set; }
        public bool EidosAdeiasKanonikiEpitrepetaiDimiourgiaOrionMeMetaforaYpoloipou { get; set; }
        public bool EidosAdeiasSyndyazetaiMeAllaEidiAdeias { get; set; }
        public bool EidosAdeiasApaitountaiEggrafa { get; set; }
        public bool EidosAdeiasEcheiFiltra { get; set; }
        public bool EidosAdeiasMonoErgasimes { get; set; }
        public bool EidosAdeiasMetraeiSanKanoniki { get; set; }
        /// <summary>
        /// Null stays distinct from zero here, and CopyFrom passes a null through unchanged, as it
        /// does for the next property.
        /// </summary>
        public int? EidosAdeiasImeresEpitrepomenisYpovolisPrin { get; set; }
        public int? EidosAdeiasImeresEpitrepomenisYpovolisMeta { get; set; }
        public bool EidosAdeiasPairneiProtocolStinYpovoli { get; set; }
        /// <summary>
        /// CopyFrom does not assign ReportId or ReportPerigrafi, so a copy keeps its own values for
        /// them.
        /// </summary>
        public int? EidosAdeiasReportId { get; set; }
        public string ReportPerigrafi { get; set; }
        /// <summary>
        /// Leaves every member at its default: flags are false, and the nullable counts and
        /// Anakliseis are null.
        /// </summary>
        public AitisiAdeiasDiastimaDto()
        {
        }

        /// <summary>
        /// Builds a new interval from an existing one through CopyFrom; a null argument throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public AitisiAdeiasDiastimaDto(AitisiAdeiasDiastimaDto aitisiAdeiasDiastimaDto)
        {
            CopyFrom(aitisiAdeiasDiastimaDto);
        }

        /// <summary>
        /// Overwrites this object's members with the source's, one assignment each, and returns
        /// nothing. A member added to the class is carried over only once it gets its own line
        /// here, and any member without a line keeps the target's current value.
        /// </summary>
        public void CopyFrom(AitisiAdeiasDiastimaDto aitisiAdeiasDiastimaDto)
        {
            EidosAdeiasId = aitisiAdeiasDiastimaDto.EidosAdeiasId;
            EidosAdeiasPerigrafi = aitisiAdeiasDiastimaDto.EidosAdeiasPerigrafi;
            EidosAdeiasTyposAdeias = aitisiAdeiasDiastimaDto.EidosAdeiasTyposAdeias;
            // Apo and Eos come from the source's GetApo and GetEos calls rather than its
            // properties, so the copy stores whatever those calls return.
            Apo = aitisiAdeiasDiastimaDto.GetApo();
            Eos = aitisiAdeiasDiastimaDto.GetEos();
            Diarkeia = aitisiAdeiasDiastimaDto.Diarkeia;
            KatharesImeres = aitisiAdeiasDiastimaDto.KatharesImeres;
            AitisiAdeiasId = aitisiAdeiasDiastimaDto.AitisiAdeiasId;
            Oligoori = aitisiAdeiasDiastimaDto.Oligoori;
            Anaklisi = aitisiAdeiasDiastimaDto.Anaklisi;
            EidosAdeiasEinaiKanoniki = aitisiAdeiasDiastimaDto.EidosAdeiasEinaiKanoniki;
            EidosAdeiasMetranePantaSKKaiArgies = aitisiAdeiasDiastimaDto.EidosAdeiasMetranePantaSKKaiArgies;
            EidosAdeiasAnefApodochon = aitisiAdeiasDiastimaDto.EidosAdeiasAnefApodochon;
            EidosAdeiasMiProsmetritheisa = aitisiAdeiasDiastimaDto.EidosAdeiasMiProsmetritheisa;
            EidosAdeiasEinaiAnarotiki = aitisiAdeiasDiastimaDto.EidosAdeiasEinaiAnarotiki;
            EidosAdeiasEpitrepeteOriaia = aitisiAdeiasDiastimaDto.EidosAdeiasEpitrepeteOriaia;
            EidosAdeiasApaiteitaiApofasiEgkrisis = aitisiAdeiasDiastimaDto.EidosAdeiasApaiteitaiApofasiEgkrisis;
            EidosAdeiasEinaiEpileximoApoErgazomenous = aitisiAdeiasDiastimaDto.EidosAdeiasEinaiEpileximoApoErgazomenous;
            EidosAdeiasFainetaiStonPinakaOrion = aitisiAdeiasDiastimaDto.EidosAdeiasFainetaiStonPinakaOrion;
            EidosAdeiasThaProtatheiGiaYgeionomiki = aitisiAdeiasDiastimaDto.EidosAdeiasThaProtatheiGiaYgeionomiki;
            EidosAdeiasProsmetrataiSanAnarrotikiPrinPaeiYgeionomiki = aitisiAdeiasDiastimaDto.EidosAdeiasProsmetrataiSanAnarrotikiPrinPaeiYgeionomiki;
            EidosAdeiasKanonikiLeitourgeiMeStatheresImeres = aitisiAdeiasDiastimaDto.EidosAdeiasKanonikiLeitourgeiMeStatheresImeres;
            EidosAdeiasKanonikiEpitrepetaiMetaforaYpoloipou = aitisiAdeiasDiastimaDto.EidosAdeiasKanonikiEpitrepetaiMetaforaYpoloipou;
            EidosAdeiasKanonikiEpitrepetaiDimiourgiaOrionMeMetaforaYpoloipou = aitisiAdeiasDiastimaDto.EidosAdeiasKanonikiEpitrepetaiDimiourgiaOrionMeMetaforaYpoloipou;
            EidosAdeiasSyndyazetaiMeAllaEidiAdeias = aitisiAdeiasDiastimaDto.EidosAdeiasSyndyazetaiMeAllaEidiAdeias;
            EidosAdeiasApaitountaiEggrafa = aitisiAdeiasDiastimaDto.EidosAdeiasApaitountaiEggrafa;
            EidosAdeiasEcheiFiltra = aitisiAdeiasDiastimaDto.EidosAdeiasEcheiFiltra;
            EidosAdeiasMetraeiSanKanoniki = aitisiAdeiasDiastimaDto.EidosAdeiasMetraeiSanKanoniki;
            EidosAdeiasImeresEpitrepomenisYpovolisPrin = aitisiAdeiasDiastimaDto.EidosAdeiasImeresEpitrepomenisYpovolisPrin;
            EidosAdeiasImeresEpitrepomenisYpovolisMeta = aitisiAdeiasDiastimaDto.EidosAdeiasImeresEpitrepomenisYpovolisMeta;
            EidosAdeiasPairneiProtocolStinYpovoli = aitisiAdeiasDiastimaDto.EidosAdeiasPairneiProtocolStinYpovoli;
        }
    }
}
