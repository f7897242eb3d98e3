/*
 * Request and result shapes for creating a Praxh and for reporting on sending its notifications.
 * CreatePraxhRequest carries the header dates and texts, a list of CreatePraxhEggrafiDto entries
 * and three processing switches. CreatePraxhOnlyRequest repeats the same header fields with no
 * entries and no switches. SendNotificationsResult reports success, error strings and optional job
 * identifiers.
 */
namespace FenraRo.Finance.Core.Abstractions.PraxeisEidopoiisis
{
    public class CreatePraxhEggrafiDto
    {
        public int AAEggrafis { get; set; }

        public long OfeilethsId { get; set; }

        public string DiasRemittanceInfo { get; set; }

        public string EltaRemittanceInfo { get; set; }

        public short EidosXreosisId { get; set; }

        public long XreosiId { get; set; }
    }

    public class CreatePraxhRequest
    {
        public DateTime HmerominiaPraxhs { get; set; }

        public DateTime HmerominiaLixhs { get; set; }

        public DateTime HmerohniaPliromis { get; set; }

        public string SinoptikiPerigrafi { get; set; }

        public string AnalitikiPerigrafi { get; set; }

        public string AKeimenoEidopitiriou { get; set; }

        public string BKeimenoEidopitiriou { get; set; }

        public bool ApoTameio { get; set; }

        public string TelosTag { get; set; }

        /// <summary>
        /// No initializer, so the list is null until a caller assigns it.
        /// </summary>
        public IList<CreatePraxhEggrafiDto> Eggrafes { get; set; }

        public bool SkipCalcKrathseis { get; set; }

        /// <summary>
        /// Unlike SkipCalcKrathseis and SkipProkatavoles, this switch is nullable, so it can be
        /// left unset rather than false.
        /// </summary>
        public bool? XreoseisSeDiakanonismo { get; set; }

        public bool SkipProkatavoles { get; set; }
    }

    public class CreatePraxhOnlyRequest
    {
        public DateTime HmerominiaPraxhs { get; set; }
        public DateTime HmerominiaLixhs { get; set; }
        public DateTime HmerohniaPliromis { get; set; }
        public string SinoptikiPerigrafi { get; set; }
        public string AnalitikiPerigrafi { get; set; }
        public string AKeimenoEidopitiriou { get; set; }
        public string BKeimenoEidopitiriou { get; set; }
        public bool ApoTameio { get; set; }
        public string TelosTag { get; set; }


    }

    public class SendNotificationsResult
    {
        public bool Success { get; set; }

        public IList<string> Errors { get; set; }

        /// <summary>
        /// The two job ids differ in type: a Guid for DmsJobId and an int for
        /// NotificationsCreatedJobId, and either may be absent.
        /// </summary>
        public Guid? DmsJobId { get; set; }
        public int? NotificationsCreatedJobId { get; set; }
    }
}
