/*
 * Holds nullable option values for KleisimoTameiou: ids for Ekdotis, Seira, Aitiologia,
 * TroposEispraksis and TrapezikosLogariasmos, two flags, and the OmadopoihshGrammatiou choice.
 */
namespace FenraRo.Finance.Core.Abstractions.KleisimoTameiou
{
    public class KleisimoTameiouOptionsDto
    {
        public int? EkdotisId { get; set; }
        public int? SeiraGrammatiouId { get; set; }
        public int? AitiologiaGrammatiouId { get; set; }
        public string AitiologiaGrammatiou { get; set; }
        public int? TroposEispraksisGrammatiouId { get; set; }
        public int? TrapezikosLogariasmosId { get; set; }
        public int? SeiraTriplotipouId { get; set; }
        public int? AitiologiaTriplotipouId { get; set; }
        public string AitiologiaTriplotipou { get; set; }
        /// <summary>
        /// These nullable flags, like the nullable enum below, let null mean "not given", which is
        /// distinct from false or from any enum value.
        /// </summary>
        public bool? ShowAkires { get; set; }
        public bool? TrapezikoslogariasmosApoApodeixeis { get; set; }

        public TroposOmadopoihsisGrammateionKleisimatosTameiou? OmadopoihshGrammatiou { get; set; }
    }
}
