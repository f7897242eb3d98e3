/*
 * Holds the input for the Imeromisthia form. The constructor fixes the form kind. A caller
 * supplies KlimakioId, the Imeromisthio amount and the SelectedDayDto entries in ImeresErgasias.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class DedomenaFormasYpologismouImeromisthionDto : DedomenaEidikisFormasYpologismouDto
    {
        public DedomenaFormasYpologismouImeromisthionDto()
        {
            EidikiFormaYpologismou = EidikiFormaYpologismou.Imeromisthia;

        }
        public int? KlimakioId { get; set; }
        public decimal Imeromisthio { get; set; }

        public List<SelectedDayDto> ImeresErgasias { get; set; }
    }

}
