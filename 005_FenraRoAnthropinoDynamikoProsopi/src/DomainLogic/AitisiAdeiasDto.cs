/*
 * Holds a leave request with its intervals and approvals, both lists starting empty, and turns the
 * intervals into text. GetPerigrafiKatharonYpodiastimaton first splits the request into
 * sub-intervals through DiaspasiSeKatharaYpodiastimata. It then either lists the distinct
 * leave-type descriptions or builds one group of interval descriptions per leave type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("AitisiAdeias")]
    public class AitisiAdeiasDto : AitisiAdeiasBaseDto,
        IAitisiAdeias<AitisiAdeiasDiastimaDto, AitisiAdeiasEgkrisiDto>
    {
        public List<AitisiAdeiasDiastimaDto> DiastimataAdeias { get; set; } = new();
        public List<AitisiAdeiasEgkrisiDto> EgkriseisAitisisAdeias { get; set; } = new();
        public AitisiAdeiasDto()
        {
        }

        /// <summary>
        /// Forwards the optional filter to the DiaspasiAitisisSeKatharaYpodiastimata extension for
        /// this request and returns its list unchanged.
        /// </summary>
        public List<AitisiAdeiasDiastimaDto> DiaspasiSeKatharaYpodiastimata(
            Func<AitisiAdeiasDiastimaDto, bool>? diastimaPredicate = null)
        {
            return this.DiaspasiAitisisSeKatharaYpodiastimata(diastimaPredicate);
        }

        public string GetPerigrafiKatharonYpodiastimaton(bool withOutDates = false)
        {
            List<AitisiAdeiasDiastimaDto> kathariaYpodiastimata = DiaspasiSeKatharaYpodiastimata();
            var perigrafiDiaforetikonEidonAdeion = kathariaYpodiastimata
                .Select(e => e.EidosAdeiasPerigrafi)
                .Distinct();

            if (withOutDates)
            {
                // Descriptions keep the order in which Distinct first meets them in the unsorted
                // split, joined with commas.
                return string.Join(", ", perigrafiDiaforetikonEidonAdeion);
            }
            else
            {
                List<string> perigrafesKatharonYpodiastimaton = new List<string>();
                List<string> eidiOmadon = new List<string>();
                // Sorting by Apo fixes both the order of the groups and the order inside each
                // group. With type A on day 3, type B on day 5 and type A on day 10, the result is
                // "A first, A second | B first". The first entry of a group comes from
                // GetDescription called with the type description, and later entries come from
                // GetDescription called without it.
                foreach (var diastima in kathariaYpodiastimata.OrderBy(d => d.Apo))
                {
                    // A group is matched by the exact leave-type description it was started with.
                    // When the list is empty, the first interval always starts a new group.
                    var thesiOmadas = eidiOmadon.IndexOf(diastima.EidosAdeiasPerigrafi);
                    var perigrafesDiastimaton = thesiOmadas >= 0 ? perigrafesKatharonYpodiastimaton[thesiOmadas] : null;
                    if (perigrafesDiastimaton == null)
                    {
                        perigrafesDiastimaton = ((IDiastimaAdeias)diastima).GetDescription(diastima.EidosAdeiasPerigrafi);
                        perigrafesKatharonYpodiastimaton.Add(perigrafesDiastimaton);
                        eidiOmadon.Add(diastima.EidosAdeiasPerigrafi);
                    }
                    else
                    {
                        var index = thesiOmadas;
                        perigrafesDiastimaton += ", " + ((IDiastimaAdeias)diastima).GetDescription();
                        perigrafesKatharonYpodiastimaton[index] = perigrafesDiastimaton;
                    }

                }
                return string.Join(" | ", perigrafesKatharonYpodiastimaton);
            }
        }
    }
}
