/*
 * Holds one Melos record of an Ergazomenos, with personal fields, flags and Anapiries and Spoudes
 * lists, and derives ImerominiaLixisEpidomatosEnilikiosis from them on every read. Because that
 * getter reads DateTime.Now, its result can change over time even when no property is set.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("Melos")]
    public class MelosDto : EntityDto<int>
    {
        public int ErgazomenosId { get; set; }
        public DateTime Apo { get; set; }
        public DateTime? Eos { get; set; }
        public EidosMelous EidosMelous { get; set; }
        public bool ProstatevomenoMelos { get; set; }
        public bool DikastikosSymparastatis { get; set; }

        public string Onoma { get; set; }
        public string Eponimo { get; set; }
        public string OnomaPatros { get; set; }
        public string OnomaMitros { get; set; }
        public string Afm { get; set; }
        public string? Amka { get; set; }
        public int? EidosTaftotitasId { get; set; }
        public string? ArithmosTaftotitas { get; set; }
        public int? ChoraId { get; set; }
        public DateTime? ImerominiaGennisis { get; set; }
        public Fylo? Fylo { get; set; }
        public bool HasAnapiria { get; set; }
        public bool HasPtyxia { get; set; }

        public bool ParatasiLixisDefterovathmiasEkpaidefsis { get; set; }
        public List<MelosAnapiriaDto> Anapiries { get; set; }
        public List<MelosSpoudiDto> Spoudes { get; set; }

        /// <summary>
        /// Null when there is no birth date, or when any Anapiries or Spoudes entry is active now.
        /// Otherwise the result is 31 December of birth year + 18, and one year later when
        /// ParatasiLixisDefterovathmiasEkpaidefsis is set. Example: birth year N gives 31/12 of
        /// N+18, or of N+19 with the flag.
        /// </summary>
        public DateTime? ImerominiaLixisEpidomatosEnilikiosis
        {
            get
            {
                if (!ImerominiaGennisis.HasValue)
                    return null;
                // For a null list, ?.Any gives null and == true turns that into false. An Anapiria
                // without Eos, or a Spoudi without ImerominiaLiksis, counts as still active.
                var isActiveimilikos = Anapiries?.Any(a => !a.Eos.HasValue || a.Eos.Value >= DateTime.Now) == true;
                var isSpoudastis = Spoudes?.Any(a => a.ImerominiaEnarksis <= DateTime.Now
                                                            && (!a.ImerominiaLiksis.HasValue || a.ImerominiaLiksis.Value >= DateTime.Now)) == true;
                if (isActiveimilikos || isSpoudastis)
                    return null;
                var result = new DateTime(ImerominiaGennisis.Value.Year + 18, 12, 31);
                if (ParatasiLixisDefterovathmiasEkpaidefsis)
                    result = result.AddYears(1);
                return result;
            }
        }
    }
}
