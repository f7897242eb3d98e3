/*
 * Request describing one action on an EkkremotitaDomainType: which EnergeiaEkkremotitas to apply,
 * the date it concerns, and the ids picked among its contents. SelectedPeriexomenaIds has no
 * initializer and is null unless the caller supplies it.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class EkkremotitaActionRequest
    {
        public EkkremotitaDomainType Ekkremotita { get; set; }

        public EnergeiaEkkremotitas EnergeiaEkkremotitas { get; set; }

        public DateTime ImerominiaEkkremotitas { get; set; }

        public List<int> SelectedPeriexomenaIds { get; set; }
    }
}
