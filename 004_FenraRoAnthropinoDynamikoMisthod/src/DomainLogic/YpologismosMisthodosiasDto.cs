using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{

    /// <summary>
    /// Ypologismos Misthodosias base dto
    /// Skopos tou einai na exei to simio ekkinisis tou dialog ypologismou kai tou datatable
    /// </summary>
    public class YpologismosMisthodosiasBaseDto : EntityDto<int>
    {
        /// <summary>
        /// Id Ergodotis
        /// </summary>
        public int ErgodotisId { get; set; }
        /// <summary>
        /// AA Ypologismou
        /// </summary>
        public int AA { get; set; }
        /// <summary>
        /// Etos Misthodosias
        /// </summary>
        public int Etos { get; set; }
        /// <summary>
        /// Minas Misthodosias Ypologismou
        /// </summary>
        public int? Minas { get; set; }
        /// <summary>
        /// Perigrafi
        /// </summary>
        public string Perigrafi { get; set; }
        /// <summary>
        /// scholia
        /// </summary>
        public string Scholia { get; set; }
        /// <summary>
        /// Odigies kai paratiriseis gia to eidos misthodosias
        /// </summary>
        public string OdigiesEidousMisthodosias { get; set; }
        /// <summary>
        /// Imerominia Dimiourgias
        /// </summary>
        public DateTime CreationTime { get; set; }
        /// <summary>
        /// Imerominia Apo
        /// </summary>
        public DateTime ImerominiaApo { get; set; }
        /// <summary>
        /// Imerominia Eos
        /// </summary>
        public DateTime ImerominiaEos { get; set; }
        /// <summary>
        /// Imerominia Ekatharisis Fmy
        /// </summary>
        public DateTime? ImerominiaEkatharisisFmy { get; set; }
        /// <summary>
        /// Imerominia Pou Paei gia apodosi
        /// </summary>
        public DateTime? ImerominiaPouPaeiApd { get; set; }
        /// <summary>
        /// Id eidous misthodosias
        /// </summary>
        public int EidosMisthodosiasId { get; set; }
        /// <summary>
        /// Perigrafi Eidous Misthodosias
        /// </summary>
        public string EidosMisthodosiasPerigrafi { get; set; }
        /// <summary>
        /// Kodikos taldevel eidous misthodosias
        /// </summary>
        public int? EidosMisthodosiasKodikosTaldevel { get; set; }
        /// <summary>
        /// Katastasi
        /// </summary>
        public KatastasiYpologismouMisthodosias Katastasi { get; set; }
        /// <summary>
        /// Xristis exei kanei lock to ypologismo
        /// </summary>
        public bool UserLocked { get; set; }
        /// <summary>
        /// Sfalmata ypologismou
        /// </summary>
        public string Sfalmata { get; set; }
        /// <summary>
        /// Katastasi Eap
        /// </summary>
        public KatastasiEap KatastasiEap { get; set; }
        /// <summary>
        /// Katastasi Apdosis
        /// </summary>
        public KatastasiApd KatastasiApd{ get; set; }
        /// <summary>
        /// Katastasi Oikonomikis EKtelesis
        /// </summary>
        public KatastasiOikonomiki KatastasiOikonomiki { get; set; }
        /// <summary>
        /// pliromi anadromikon
        /// </summary>
        public bool PliromiAnadromikon { get; set; }
        /// <summary>
        /// einai mplokarismeno ypologismos
        /// </summary>
        public bool EinaiMplokarismenosAutomatosYpologismos { get; set; }
        /// <summary>
        /// Organogramma ypologismou
        /// </summary>
        public string Organogramma { get; set; }
        /// <summary>
        /// Monada ypologismou
        /// </summary>
        public string Monada { get; set; }
        /// <summary>
        /// me ypagomenes monades ypologismou
        /// </summary>
        public bool? MeYpagomenesMonades { get; set; }
        /// <summary>
        /// eidos symvasis-filtrou ypologismou
        /// </summary>
        public string EidosSymvasis { get; set; }
        /// <summary>
        /// eidos Apasxolisis filtrou ypologismou
        /// </summary>
        public string EidosApasxolisis { get; set; }
        /// <summary>
        /// eidos ergazomenou filtrou ypologismou
        /// </summary>
        public string EidosErgazomenou { get; set; }
        /// <summary>
        /// omades misthodosias filtrou ypologismou
        /// </summary>
        public string OmadesMisthodosias { get; set; }
        /// <summary>
        /// Isotita me vasi to Id
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two runs are equal only when their Id matches. All other fields are ignored, so two
            // unsaved runs with the default Id 0 compare equal.
            return obj is YpologismosMisthodosiasBaseDto dto &&
                   dto.Id == base.Id;
        }
        /// <summary>
        /// The hash uses only Id so that it stays consistent with Equals. Id must not change while
        /// the object is a key in a hash set or dictionary.
        /// </summary>
        public override int GetHashCode()
        {
            return base.Id.GetHashCode();
        }
    }

    /// <summary>
    /// Ypologismos Misthodosias Dto
    /// </summary>
    public class YpologismosMisthodosiasDto : YpologismosMisthodosiasBaseDto
    {
        /// <summary>
        /// Create xoris ergazomenous
        /// </summary>
        public bool CreateXorisErgazomenous { get; set; }
        /// <summary>
        /// Exei mi ypologismenous ergazomenous
        /// </summary>
        public bool ExeiMiYpologismenousErgazomenous { get; set; }
        /// <summary>
        /// Dedomena parousiologiou pou mporei na xrisimopoiisei
        /// </summary>
        public ParousiologioEidosDedomenon DedomenaParousiologiouPouMporeiNaXrisimopoiisei { get; set; }

    }

    /// <summary>
    /// Ypologismos Misthodosias Dto
    /// </summary>
    public class YpologismosMisthodosiasListDto : YpologismosMisthodosiasBaseDto
    {
        /// <summary>
        /// Katastasi Ypologismou Misthodosias
        /// </summary>
        public string KatastasiPerigrafi => Katastasi.GetDescription();

        /// <summary>
        /// Arithmos Ergazomenon
        /// </summary>
        public int PlithosErgazomenon { get; set; }
    }



    /// <summary>
    /// Dto Update YpologismouMisthodosias
    /// </summary>
    public class YpologismosMisthodosiasUpdateRequestDto
    {
        /// <summary>
        /// Ypologismos Misthodosias Dto
        /// </summary>
        public YpologismosMisthodosiasDto YpologismosMisthodosiasDto { get; set; }
        /// <summary>
        /// Changed Ypologismoi Misthodosias Erg
        /// </summary>
        public List<YpologismosMisthodosiasErgazomenosListDto> ChangedYpologismosMisthodosiasErgazomenoi { get; set; }
        /// <summary>
        /// List me ypologismenou ergazomenoys pou tha ginoun delete
        /// </summary>
        public List<int> DeletedYpologismosMisthodosiasErgazomenosIds { get; set; }
    }
}
