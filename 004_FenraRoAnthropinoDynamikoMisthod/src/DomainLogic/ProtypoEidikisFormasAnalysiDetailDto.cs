/*
 * Detail DTO that extends ProtypoEidikisFormasAnalysiListDto with optional ids and three Allow
 * flags.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProtypoEidikisFormasAnalysiDetailDto : ProtypoEidikisFormasAnalysiListDto
    {
        public int? ProtypoMisthodosiasId { get; set; } 
        public int? EidosSymvasisId { get; set; } 
        public int? ErgazomenosId { get; set; } 
        public bool AllowAddNewLine { get; set; } 
        public bool AllowEditPoso { get; set; } 
        public bool AllowEditPosotita { get; set; } 
        
        /// <summary>
        /// The property is declared as DedomenaEidikisFormasYpologismouDto but starts as a new
        /// DedomenaFormasAnalysisDto instance, so it is not null after construction.
        /// </summary>
        public DedomenaEidikisFormasYpologismouDto DedomenaEidikisFormasAnalysis { get; set; } = new DedomenaFormasAnalysisDto();
    }
}
