using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// Dto gia to YpologismosMisthodosiasErgazomenos base
    /// </summary>
    public class YpologismosMisthodosiasErgazomenosBaseDto: EntityDto<int>
    {
        /// <summary>
        /// Imerominia Apo
        /// </summary>
        public DateTime ImerominiaApo { get; set; }
        /// <summary>
        /// Imerominia Eos
        /// </summary>
        public DateTime ImerominiaEos { get; set; }
        /// <summary>
        /// Imeres Ergasias   
        /// </summary>
        public decimal ImeresErgasias { get; set; }
        /// <summary>
        /// Imeres Asfalisis
        /// </summary>
        public int? ImeresAsfalisis { get; set; }
        /// <summary>
        /// True an oi imeres asfalisis exoun allaxtei apo to xristi
        /// </summary>
        public bool IsImeresAsfalisisUserEdited { get; set; }
        /// <summary>
        /// Imeres apousias
        /// </summary>
        public int ImeresApousias { get; set; }
        /// <summary>
        /// Imeres Apergias
        /// </summary>
        public int ImeresApergias { get; set; }
        /// <summary>
        /// Lepta Apousias
        /// </summary>
        public int LeptaApousias { get; set; }
        /// <summary>
        /// Lepta apergias
        /// </summary>
        public int LeptaApergias { get; set; }
        /// <summary>
        /// Lepta ergasias evdomadas
        /// </summary>
        public int LeptaErgasiasEvdomadas { get; set; }
        /// <summary>
        /// Imeres ypologismou misthodosias 
        /// </summary>
        public int ImeresYpologismouMisthodosias { get; set; }
        /// <summary>
        /// True an oi imeres ypologismou misthodosias einai imerologiakes
        /// </summary>
        public bool ImeresYpologismouMisthodosiasImerologiaka { get; set; }
        /// <summary>
        /// Imeres ypologismou apousias
        /// </summary>
        public int ImeresYpologismouApousias { get; set; }
        /// <summary>
        /// Imeres ypologismou apergias
        /// </summary>
        public int ImeresYpologismouApergias { get; set; }
        /// <summary>
        /// Imeres ypologismou asthenias
        /// </summary>
        public int ImeresYpologismouAstheneias { get; set; }
        /// <summary>
        /// Lepta plirous orariou evdomadas
        /// </summary>
        public int LeptaPlirousOrariouEvdomadas { get; set; }
        /// <summary>
        /// Dedomena gia apli ektyposi katastasis   apousion apo calender
        /// </summary>
        public List<SelectedDayDto> DedomenaApousion { get; set; }
        /// <summary>
        /// Dedomena gia apli ektyposi katastasis  apergion apo calender
        /// </summary>
        public List<SelectedDayDto> DedomenaApergion { get; set; }
        /// <summary>
        /// Dedomena gia apli ektyposi katastasis  Astheneias
        /// </summary>
        public DedomenaFormasAstheneiasDto DedomenaFormasAstheneias { get; set; }
        /// <summary>
        /// Eidiki Forma Ypologismou Ergazomenou
        /// </summary>
        public EidikiFormaYpologismou? FormaYpologismou { get; set; }
        /// <summary>
        /// Analytika Eidikwn Formwn Ypologismou
        /// </summary>
        public DedomenaEidikisFormasYpologismouDto DedomenaEidikisFormasYpologismou { get; set; }
        /// <summary>
        /// True Gia na calculaxthei apo Apousies 
        /// </summary>
        public bool ApousiesFromCalendar => (DedomenaApousion != null && DedomenaApousion.Count > 0) ? true : false;
        /// <summary>
        /// True Gia na Calculaxthei apo Apergies
        /// </summary>
        public bool ApergiesFromCalendar => (DedomenaApergion != null && DedomenaApergion.Count > 0) ? true : false;
        /// <summary>
        /// True an exei plires orario o ergazomenos
        /// </summary>
        public bool PliresOrario { get; set; }
        /// <summary>
        /// True an exei parousiologio apergias
        /// </summary>
        public bool ExeiParousiologioApergias { get; set; }
        /// <summary>
        /// True an exei parousiologio apousias
        /// </summary>
        public bool ExeiParousiologioApousias { get; set; }
        /// <summary>
        /// True an exei parousiologio Asthneias
        /// </summary>
        public bool ExeiParousiologioAstheneias { get; set; }
        /// <summary>
        /// True an exei parousiologio Yperorias
        /// </summary>
        public bool ExeiParousiologioYperorias { get; set; }        
        /// <summary>
        /// Meli gia to epidoma
        /// </summary>
        public int MeliEpidomatos { get; set; }
        /// <summary>
        /// Meli gia ti forologia
        /// </summary>
        public int MeliForologias { get; set; }
        /// <summary>
        /// Sfalma ypologismou
        /// </summary>
        public string Sfalma { get; set; }
        /// <summary>
        /// Scholio Ypologismou
        /// </summary>
        public string Scholio { get; set; }
        /// <summary>
        /// Id Ypologismos Misthodosias
        /// </summary>
        public int YpologismosMisthodosiasId { get; set; }
        /// <summary>
        /// Id Ergazomenos
        /// </summary>
        public int ErgazomenosId { get; set; }
        /// <summary>
        /// Id Symvasis
        /// </summary>
        public int SymvasiId { get; set; }
        /// <summary>
        /// Id Parametroi ypologismou misthodosias symvasis
        /// </summary>
        public int SymvasiParametroiYpologismouMisthodosiasId { get; set; }
        /// <summary>
        /// Id Archeiou Eap
        /// </summary>
        public int? ArcheioEapId { get; set; }
        /// <summary>
        /// Id Archeiou Eap Prokatavolis
        /// </summary>
        public int? ArcheioEapProkatavolisId { get; set; }
        /// <summary>
        /// Omada Ypologismou Misthodosias
        /// </summary>
        public int OmadaYpologismouMisthodosiasId { get; set; }
        /// <summary>
        /// YpologismosMisthodosias Etos
        /// </summary>
        public int YpologismosMisthodosiasEtos { get; set; }
        /// <summary>
        /// YpologismosMisthodosias Minas
        /// </summary>
        public int? YpologismosMisthodosiasMinas { get; set; }
        /// <summary>
        /// YpologismosMisthodosiasEidosMisthodosias Id
        /// </summary>
        public int YpologismosMisthodosiasEidosMisthodosiasId { get; set; }
        /// <summary>
        /// YpologismosMisthodosiasEidosMisthodosias Perigrafi
        /// </summary>
        public string YpologismosMisthodosiasEidosMisthodosiasPerigrafi { get; set; }
        /// <summary>
        /// Id Parastatiko  Prokatavolis
        /// </summary>
        public int? ParastatikoProkatavolisId { get; set; }
        /// <summary>
        /// Id Parastatiko Eksoflisis
        /// </summary>
        public int? ParastatikoEksoflisisId { get; set; }
        /// <summary>
        /// Poso Prokatavolis EAP
        /// </summary>
        public decimal PosoProkatavolisEap { get; set; }
        /// <summary>
        /// Synola Apodoxwn
        /// </summary>
        public decimal SynolaApodoxwn { get; set; }
        /// <summary>
        /// Synola Ergodotikwn Eisforwn
        /// </summary>
        public decimal SynolaErgodotikwnEisforwn { get; set; }
        /// <summary>
        /// Synola Kratisewn
        /// </summary>
        public decimal SynolaKratisewn { get; set; }
        /// <summary>
        /// Synola Daneiwn
        /// </summary>
        public decimal SynolaDaneiwn { get; set; }
        /// <summary>
        /// Synola Forwn
        /// </summary>
        public decimal SynolaForwn { get; set; }
        /// <summary>
        /// Poso  Prokatavolon
        /// </summary>
        public decimal PosoProkatavolon { get; set; }
        /// <summary>
        /// Syniliko Pliroteo
        /// </summary>
        public decimal SynoloPliroteo
        {
            // Net payable = earnings − deductions − loans − taxes − advances. For example, 2000 −
            // 300 − 100 − 250 − 500 = 850.
            get
            {
                // Employer contributions are not subtracted. The result can be negative, and it is
                // not rounded.
                return this.SynolaApodoxwn - this.SynolaKratisewn - this.SynolaDaneiwn - this.SynolaForwn - this.PosoProkatavolon;
            }
        }

        /// <summary>
        /// True an exei staltei email me tin apodeixi pliromis
        /// </summary>
        public bool IsEmailApodeixisPliromisSent { get; set; }

    }

    /// <summary>
    /// Ypologismos Misthodosias Details  Ergazomenou dto
    /// </summary>
    public class YpologismosMisthodosiasErgazomenosDetailDto : YpologismosMisthodosiasErgazomenosBaseDto
    {
        /// <summary>
        /// Katastasi Ypologismou Misthodosias
        /// </summary>
        public KatastasiYpologismouErgazomenou KatastasiYpologismou
        {
            // The state is derived and never stored. Any error text takes priority over whether
            // items exist.
            get
            {
                // A null or empty Sfalma means no error. Any other text, even whitespace, means
                // EcheiSfalma.
                if(string.IsNullOrEmpty(this.Sfalma))
                {
                    // A null item list and an empty item list both count as not calculated.
                    if(this.YpologismenaStoicheia?.Count>0)
                    {
                        return KatastasiYpologismouErgazomenou.EcheiYpologistei;
                    }
                    else
                    {
                        return KatastasiYpologismouErgazomenou.DenEcheiYpologistei;
                    }
                }
                // The error state is returned even when calculated items are present.
                return KatastasiYpologismouErgazomenou.EcheiSfalma;
            }
        }

        /// <summary>
        /// Id Anadromikos Ergazomenos
        /// </summary>
        public int? AnadromikoErgazomenosId { get; set; }
        /// <summary>
        /// Pososto Anapirias
        /// </summary>
        public decimal PosostoAnapirias{ get; set; }
        /// <summary>
        /// Dedomena Ergazomenou
        /// </summary>
        public ErgazomenosSnapshotDto ErgazomenosSnapshot { get; set; }
        /// <summary>
        /// Dedomena Symvasis
        /// </summary>
        public SymvasiMisthodosiasMePeriferiakousDto Symvasi { get; set; }
        /// <summary>
        /// Dedomena Symvasis Parametron
        /// </summary>
        public SymvasiParametroiYpologismouMisthodosiasDto SymvasiParametroiYpologismouMisthodosias { get; set; }
        /// <summary>
        /// YpologismenoStoicheia
        /// </summary>
        public List<YpologismenoStoicheioMisthodosiasExtendedDto> YpologismenaStoicheia { get; set; }
        /// <summary>
        /// Ergazomenos Einai Oromisthios
        /// </summary>
        public bool IsOromisthio => this.YpologismenaStoicheia?.Any(ys => ys.FormaYpologismou == EidikiFormaYpologismou.Oromisthia) == true;
        /// <summary>
        /// Ergazomenos Einai Imeromisthios
        /// </summary>
        public bool IsImeromisthio => this.YpologismenaStoicheia?.Any(ys => ys.FormaYpologismou == EidikiFormaYpologismou.Imeromisthia) == true;

    }

    /// <summary>
    /// Edit dto ypologismenou ergazomenou
    /// </summary>
    public class YpologismosMisthodosiasErgazomenosEditRequest
    {
        /// <summary>
        /// Id YpologismosMisthodosiasErgazomenos 
        /// </summary>
        public int YpologismosMisthodosiasErgazomenosId { get; set; }
        /// <summary>
        /// Imeres Apousias
        /// </summary>
        public int ImeresApousias { get; set; }
        /// <summary>
        /// Imeres Apergias
        /// </summary>
        public int ImeresApergias { get; set; }
        /// <summary>
        /// Lepta Apousias
        /// </summary>
        public int LeptaApousias { get; set; }
        /// <summary>
        /// Lepta Apergias
        /// </summary>
        public int LeptaApergias { get; set; }
        /// <summary>
        /// Imeres Asfalisis
        /// </summary>
        public int? ImeresAsfalisis { get; set; }
        /// <summary>
        /// True an einai ypologismos astheneias oromisthiou
        /// </summary>
        public bool IsYpologismosAstheneiasOromisthiou { get; set; }
        /// <summary>
        /// Dedomena apo calendar Apousies
        /// </summary>
        public List<SelectedDayDto> DedomenaApousion { get; set; }
        /// <summary>
        /// Dedomena apo calendar Apergies
        /// </summary>
        public List<SelectedDayDto> DedomenaApergion { get; set; }
        /// <summary>
        /// Dedomena Formas Astheneias
        /// </summary>
        public DedomenaFormasAstheneiasDto DedomenaFormasAstheneias { get; set; }
        /// <summary>
        /// Eidiki Forma Ypologismou
        /// </summary>
        public EidikiFormaYpologismou? FormaYpologismou { get; set; }
        /// <summary>
        /// Analytika Eidikwn Formwn Ypologismou
        /// </summary>
        public String DedomenaEidikisFormasYpologismou { get; set; }
        /// <summary>
        /// Ypologismena Stoixeia Misthodosias
        /// </summary>
        public List<YpologismenoStoicheioMisthodosiasDto> EditedStoicheia { get; set; }
        /// <summary>
        /// Flag gia recalculate
        /// </summary>
        public bool CalculateStoicheia { get; set; }
    }
}
