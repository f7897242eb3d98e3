/*
 * Request and response shapes for payroll calculation: a full-calculation request, a basic id
 * request, the Anadromika and Dayk requests, and two forms of a linkage item. The desktop form
 * keeps Omada, Kodikos and AA as separate fields. The other form folds them into one key string
 * through its converting constructor.
 */
#nullable disable
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class YpologismosMisthodosiasRequestDto
    {
        public int? YpologismosMisthodosiasId { get; set; }
        public bool MonoMiYpologismenous { get; set; }
        public YpologismosMisthodosiasDto YpologismosMisthodosiasDto { get; set; }
    }

    /// <summary>
    /// Which ids are set decides the group name built by
    /// GetEmailApodeixisPliromisNotificationGroup, where YpologismosMisthodosiasErgazomenosId takes
    /// priority.
    /// </summary>
    public class YpologismosMisthodosiasBasicRequest
    {
        public int? YpologismosMisthodosiasId { get; set; }
        public int? ErgazomenosId { get; set; }
        public int? YpologismosMisthodosiasErgazomenosId { get; set; }
    }

    public class YpologismosMisthodosiasResponceDto
    {
        public YpologismosMisthodosiasDto YpologismosMisthodosias { get; set; }
    }

    public class YpologismosMisthodosiasGiaAnadromikaRequestDto
    {
        public AnadromikoErgazomenosYpologismosDto AnadromikoErgazomenosYpologismosDto { get; set; }
        public List<YpologismenoStoicheioMisthodosiasDto> IdiYpologismenaStoicheia { get; set; }
        public List<int> EidosSymvaseiStoicheiaIdGiaYpologismo { get; set; }
        public bool AnaneosiDedomenonSymvasis { get; set; }
        public bool IsPliromiAnadromikon { get; set; }
        public int? ArchikoEidosMisthodosiasId { get; set; }
        public List<YpologismenoStoicheioMisthodosiasDto> StoicheiaMeDedomenaEidikisFormas { get; set; }
    }

    public class YpologismosMisthodosiasGiaDaykRequestDto
    {
        /// <summary>
        /// All fields are non-nullable ints, so any field left unset reaches callers as 0 rather
        /// than as a missing value.
        /// </summary>
        public int ErgazomenosId { get; set; }
        public int ActiveOrLatestSymvasiId { get; set; }
        public int EidosMisthodosiasId { get; set; }
        public int ProtypoMisthodosiasId { get; set; }
        public int Etos { get; set; }
        public int Minas { get; set; }
    }

    public class YpologismosStoicheioDiasindesisDto
    {
        public YpologismosStoicheioDiasindesisDto()
        {

        }

        /// <summary>
        /// Copies Id and both amounts and leaves TyposOmadasStoicheiou null. A null oldDto throws
        /// NullReferenceException on the first read.
        /// </summary>
        public YpologismosStoicheioDiasindesisDto(YpologismosStoicheioDiasindesisDesktopDto oldDto)
        {
            Id = oldDto.Id;
            Poso = oldDto.Poso;
            PosoYpologismou = oldDto.PosoYpologismou;
            // Joins the three parts with semicolons, so Omada A, Kodikos 12 and AA 3 give A;12;3.
            // A null part becomes an empty segment, as in A;;3.
            MonadikosKodikosDiasindesisStoicheiou = oldDto.Omada + ";" + oldDto.Kodikos + ";" + oldDto.AA;
        }

        public int Id { get; set; }
        public decimal Poso { get; set; }
        public decimal PosoYpologismou { get; set; }
        public string MonadikosKodikosDiasindesisStoicheiou { get; set; }
        public FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel.TyposOmadasStoicheiouMisthodosias? TyposOmadasStoicheiou { get; set; }
    }

    public class YpologismosStoicheioDiasindesisDesktopDto
    {
        public YpologismosStoicheioDiasindesisDesktopDto()
        {

        }
        public int Id { get; set; }
        public decimal Poso { get; set; }
        public decimal PosoYpologismou { get; set; }
        public string Omada { get; set; }
        public string Kodikos { get; set; }
        public string AA { get; set; }
    }
}
