/*
 * An Enumeration entry that also carries an optional HrApp, a free-text Info string and the list
 * of EnergeiaEkkremotitas it supports, which starts empty rather than null.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class EkkremotitaDomainType : Enumeration
    {
        public List<EnergeiaEkkremotitas> SupportedEnergies { get; set; } = new List<EnergeiaEkkremotitas>();
        public HrApp? HrApp { get; set; }
        public string Info { get; set; }
        public EkkremotitaDomainType(int id, string name, string description, string info, HrApp? hrApp) : base(id, name, description)
        {
            this.HrApp = hrApp;
            this.Info = info;
        }

    }
}
