/*
 * Rows for employee-related special forms. The Basic class holds the listing fields: status, type,
 * submission date and protocol number. It also holds a second date and number pair suffixed
 * Schetiki. The derived class adds an Id and employer and branch details for the full view.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ErganiErgazomenosEidikaEntypaBasicDto
    {        
        public string Parartima { get; set; }        
        public string Katastasi { get; set; }        
        public string TyposAnagelias { get; set; }        
        public string Afm { get; set; }        
        public string Eponimo { get; set; }        
        public DateTime? ImerominiaYpovolis { get; set; }        
        public string ArithmosProtokollou { get; set; }        
        /// <summary>
        /// Nullable, so a row whose lateness is unknown stays distinct from one marked on time.
        /// </summary>
        public bool? Ekprothesmi { get; set; }        
        public DateTime? ImerominiaYpovolisSchetiki { get; set; }
        public string ArithmosProtokollouSchetiki { get; set; }
    }

    public class ErganiErgazomenosEidikaEntypaDto
        : ErganiErgazomenosEidikaEntypaBasicDto
    {
        /// <summary>
        /// A plain int Id rather than EntityDto, so this class carries no EntityType mapping.
        /// </summary>
        public int Id { get; set; }        
        public string KodikosSistimatos { get; set; }        
        public string TroposYpovolis { get; set; }        
        public string YpireisiaOAED { get; set; }      
        public string YpiresiaSEPE { get; set; }      
        /// <summary>
        /// FisikoProsopo and Edra are plain booleans and read false when not supplied.
        /// </summary>
        public bool FisikoProsopo { get; set; }        
        public string Ame { get; set; }   
        public string EponymiaErgodoti { get; set; }     
        public string AfmErgodoti { get; set; }        
        public string OnomaErgodoti { get; set; }        
        public string OnomaPateraErgodoti { get; set; }        
        public string DiakritikosTitlosErgodoti { get; set; }        
        public bool Edra { get; set; }        
        public string AAParartimatos { get; set; }        
        public string Onoma { get; set; }        
        public string OnomaPatros { get; set; }
    }
}
