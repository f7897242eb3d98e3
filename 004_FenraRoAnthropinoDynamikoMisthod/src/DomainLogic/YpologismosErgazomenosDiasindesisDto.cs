using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{

    /// <summary>
    /// Klassi mesw tis opoias exei ginei i diasindesi kai ektypwsi stoicheiwn apo ta ypologismena stoicheia tou erp
    /// </summary>
    public class YpologismosErgazomenosDiasindesisDto
    {
        public YpologismosErgazomenosDiasindesisDto(){ }
        /// <summary>
        /// Builds the web-side employee record from the desktop record. Two fields are renamed on
        /// the way: ErgasiakiSxesiId goes into EidoSymvasisId and YpiresiaId goes into
        /// OmadaYpologismouMisthodosiasId.
        /// </summary>
        public YpologismosErgazomenosDiasindesisDto(YpologismosErgazomenosDiasindesisDesktopDto oldDto)
        {
            Id = oldDto.Id;
            Pliroteo = oldDto.Pliroteo;
            Prokatavoli = oldDto.Prokatavoli;
            ProexoflisiProkatavolis = oldDto.ProexoflisiProkatavolis;
            ParastatikoProkatavolisId = oldDto.ParastatikoProkatavolisId;
            ParastatikoProkatavolis = oldDto.ParastatikoProkatavolis;
            ParastatikoExoflisisId = oldDto.ParastatikoExoflisisId;
            ParastatikoExoflisis = oldDto.ParastatikoExoflisis;
            GrammatioProkatavolisId = oldDto.GrammatioProkatavolisId;
            GrammationDaneionId = oldDto.GrammationDaneionId;
            ErgazomenosId = oldDto.ErgazomenosId;
            Onoma = oldDto.Onoma;
            Eponimo = oldDto.Eponimo;
            OnomaPatros = oldDto.OnomaPatros;
            Afm = oldDto.Afm;
            Amka = oldDto.Amka;
            // The desktop field name differs, but the value is taken as the contract type id.
            EidoSymvasisId = oldDto.ErgasiakiSxesiId;
            // The desktop service id is stored as the payroll calculation group id.
            OmadaYpologismouMisthodosiasId = oldDto.YpiresiaId;
            // When the desktop list is null, Stoicheia stays null rather than becoming an empty
            // list. Consumers must check for null.
            if (oldDto.EggrafesKiniseon != null)
            {
                Stoicheia = oldDto.EggrafesKiniseon.Select(x => new YpologismosStoicheioDiasindesisDto(x)).ToList();
            }
            
        }

        /// <summary>
        /// Id Ypologismos Misthodosias Ergazomenos
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Pliroteo
        /// </summary>
        public decimal Pliroteo { get; set; }
        /// <summary>
        /// PosoA
        /// </summary>
        public decimal PosoA
        {
            // PosoA is the advance when one is set. Otherwise it is half of the payable amount.
            get
            {
                // Any non-zero advance is returned unchanged, including a negative one.
                if (Prokatavoli != 0)
                {
                    return Prokatavoli;
                }
                // Half the payable is rounded to 2 decimals with midpoints away from zero. For
                // example, 1000.25 / 2 = 500.125 becomes 500.13, and -500.125 becomes -500.13.
                return Math.Round(Pliroteo / 2, 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// Prokatavoli
        /// </summary>
        public decimal Prokatavoli { get; set; }
        /// <summary>
        /// PRokatavoli Exoflisis Proeksoflisis
        /// </summary>
        public bool ProexoflisiProkatavolis { get; set; }
        /// <summary>
        /// Id ParastatikoProkatavoli
        /// </summary>
        public int? ParastatikoProkatavolisId { get; set; }
        /// <summary>
        /// Parastatiko Prokatavoli
        /// </summary>
        public string ParastatikoProkatavolis { get; set; }
        /// <summary>
        /// Id Parastatiko Exoflisis
        /// </summary>
        public int? ParastatikoExoflisisId { get; set; }
        /// <summary>
        /// Parastatiko Exoflisis
        /// </summary>
        public string ParastatikoExoflisis { get; set; }
        /// <summary>
        /// Id Grammatio Prokatavolis
        /// </summary>
        public int? GrammatioProkatavolisId { get; set; }
        /// <summary>
        /// Id Grammatio Daneiou
        /// </summary>
        public int? GrammationDaneionId { get; set; }
        /// <summary>
        /// Id Ergazomenos
        /// </summary>
        public int ErgazomenosId { get; set; }
        /// <summary>
        /// Onoma
        /// </summary>
        public string Onoma { get; set; }
        /// <summary>
        /// Eponimo
        /// </summary>
        public string Eponimo { get; set; }
        /// <summary>
        /// OnomaPatros
        /// </summary>
        public string OnomaPatros { get; set; }
        /// <summary>
        /// Afm
        /// </summary>
        public string Afm { get; set; }
        /// <summary>
        /// AMKA
        /// </summary>
        public string Amka { get; set; }
        /// <summary>
        /// Id eidos symvasis
        /// </summary>
        public int EidoSymvasisId { get; set; }
        /// <summary>
        /// Id Omada Ypologismou Misthodosias
        /// </summary>
        public int OmadaYpologismouMisthodosiasId { get; set; }
        /// <summary>
        /// Stoicheia Ypologismou 
        /// </summary>
        public List<YpologismosStoicheioDiasindesisDto> Stoicheia { get; set; }
    }


    /// <summary>
    /// Klassi mesw tis opoias exei ginei i diasindesi kai ektypwsi stoicheiwn apo ta ypologismena stoicheia tou erp
    /// </summary>
    public class YpologismosErgazomenosDiasindesisDesktopDto
    {
        /// <summary>
        /// Id Ypologismos Misthodosias Ergazomenos
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Pliroteo
        /// </summary>
        public decimal Pliroteo { get; set; }
        /// <summary>
        /// Prokatavoli
        /// </summary>
        public decimal Prokatavoli { get; set; }
        /// <summary>
        /// PRokatavoli Exoflisis Proeksoflisis
        /// </summary>
        public bool ProexoflisiProkatavolis { get; set; }
        /// <summary>
        /// Id ParastatikoProkatavoli
        /// </summary>
        public int? ParastatikoProkatavolisId { get; set; }
        /// <summary>
        /// Parastatiko Prokatavoli
        /// </summary>
        public string ParastatikoProkatavolis { get; set; }
        /// <summary>
        /// Id Parastatiko Exoflisis
        /// </summary>
        public int? ParastatikoExoflisisId { get; set; }
        /// <summary>
        /// Parastatiko Exoflisis
        /// </summary>
        public string ParastatikoExoflisis { get; set; }
        /// <summary>
        /// Id Grammatio Prokatavolis
        /// </summary>
        public int? GrammatioProkatavolisId { get; set; }
        /// <summary>
        /// Id Grammatio Daneiou
        /// </summary>
        public int? GrammationDaneionId { get; set; }
        /// <summary>
        /// Id Ergazomenos
        /// </summary>
        public int ErgazomenosId { get; set; }
        /// <summary>
        /// Onoma
        /// </summary>
        public string Onoma { get; set; }
        /// <summary>
        /// Eponimo
        /// </summary>
        public string Eponimo { get; set; }
        /// <summary>
        /// OnomaPatros
        /// </summary>
        public string OnomaPatros { get; set; }
        /// <summary>
        /// Afm
        /// </summary>
        public string Afm { get; set; }
        /// <summary>
        /// AMKA
        /// </summary>
        public string Amka { get; set; }
        /// <summary>
        /// Id eidos symvasis
        /// </summary>
        public int ErgasiakiSxesiId { get; set; }
        /// <summary>
        /// Id Omada Ypologismou Misthodosias
        /// </summary>
        public int YpiresiaId { get; set; }
        /// <summary>
        /// Stoicheia Ypologismou 
        /// </summary>
        public List<YpologismosStoicheioDiasindesisDesktopDto> EggrafesKiniseon { get; set; }
    }
}
