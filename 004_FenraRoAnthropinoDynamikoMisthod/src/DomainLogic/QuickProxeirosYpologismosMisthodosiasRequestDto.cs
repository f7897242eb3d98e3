/*
 * Three request shapes for a provisional payroll calculation against one contract and one payroll
 * kind. The first is a date-range request narrowed by element ids and group types. The second also
 * supplies elements that are already calculated. The third is driven by the string data of a
 * special calculation form.
 */
#nullable disable
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class QuickProxeirosYpologismosMisthodosiasRequestDto
    {
        public DateTime ImerominiaApo { get; set; }
        public DateTime ImerominiaEos { get; set; }
        public int EidosMisthodosiasId { get; set; }
        public int SymvaseisIdForYpologismo { get; set; }
        public int? ImeresErgasiasOloklirouMina { get; set; }
        public bool DeyterevonYpologismosGiaEvresiPosonYpologismou { get; set; }
        public bool YpolgismosDayk { get; set; }
        /// <summary>
        /// Neither list is initialised here, so each stays null unless the caller sets it.
        /// </summary>
        public List<int> EidosSymvasisStoicheiaIdsGiaYpologismo { get; set; }

        public List<TyposOmadasStoicheiouMisthodosias> TypoiOmadasGiaYpologismo { get; set; }
    }

    public class QuickProxeirosYpologismosMisthodosiasMeIdiYpologismenaStoicheiaRequest
    {
        public DateTime ImerominiaApo { get; set; }
        public DateTime ImerominiaEos { get; set; }
        public int EidosMisthodosiasId { get; set; }
        public int SymvasiIdForYpologismo { get; set; }
        public List<int> EidosSymvasisStoicheiaIdsGiaYpologismo { get; set; }
        /// <summary>
        /// Defaults to true here, whereas the flag of the same name in
        /// QuickProxeirosYpologismosMisthodosiasRequestDto defaults to false.
        /// </summary>
        public bool DeyterevonYpologismosGiaEvresiPosonYpologismou { get; set; } = true;
        public List<YpologismenoStoicheioMisthodosiasExtendedDto> IdiYpologismenaStoicheia { get; set; }
    }

    public class ProxeirosYpologismosMisthodosiasByDedomenaFormasRequestDto
    {
        public int EidosMisthodosiasId { get; set; }
        public DateTime? ImerominiaApoYpologismou { get; set; }
        public DateTime? ImerominiaEosYpologismou { get; set; }
        public int SymvasiIdForYpologismo { get; set; }
        public EidikiFormaYpologismou EidikiFormaYpologismou { get; set; }
        /// <summary>
        /// Holds the form's data as a plain string and is paired with EidikiFormaYpologismou above.
        /// </summary>
        public string DedomenasEidikisFormasYpologismou { get; set; }
    }
}
