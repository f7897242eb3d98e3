/*
 * Nested in CreateGrammatioRequest as Axiografo; its strings and nullable ids and dates carry no
 * validation, so any of them may be null.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class EisprakteoAxiografoDto
    {
        public string Arithmos { get; set; }

        public string Ekdotis { get; set; }

        public int? TrapezaId { get; set; }

        public DateTime? HmerominiaEkdosis { get; set; }

        public DateTime? HmerominiaExoflisis { get; set; }

        public int? EidosId { get; set; }
    }
}
