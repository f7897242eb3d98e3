/*
 * Keeps per-ErgazomenosId hour and count totals built from a list of KeliVardiasDto cells. Sync
 * takes in a new copy of the cells or reuses the current ones, discards earlier totals and
 * rebuilds three dictionaries: hours per id over all cells whatever their dates, hours per start
 * date per id, and cell count per start date per id. The Get methods only read those dictionaries,
 * returning 0 or an empty dictionary where nothing matches, so totals stay as of the last Sync if
 * cells change without another call. SetAvailableErgazomenoi fills a separate id-keyed lookup that
 * Sync never touches.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class VardiologioStateService
    {
        /// <summary>
        /// Id-keyed lookup filled only by SetAvailableErgazomenoi.
        /// </summary>
        public Dictionary<int, ErgazomenosForVardiesDto> ErgazomenoiSubsetDictionary { get; set; } = new Dictionary<int, ErgazomenosForVardiesDto> { };

        /// <summary>
        /// Sum of cell hours per ErgazomenosId across every cell in KeliVardiasDtos, not limited to
        /// any date range.
        /// </summary>
        public Dictionary<int, decimal> ErgazomenoiOresEvdomadasDictionary { get; set; } = new Dictionary<int, decimal>() { };

        /// <summary>
        /// Outer key is a cell's Apo.Date; inner maps ErgazomenosId to hours on that date.
        /// </summary>
        public Dictionary<DateTime, Dictionary<int, decimal>> ErgazomenoiOresAnaImeraDictionary { get; set; } = new Dictionary<DateTime, Dictionary<int, decimal>> { };

        /// <summary>
        /// Same keys as the hours-per-day map, counting cells instead of hours.
        /// </summary>
        public Dictionary<DateTime, Dictionary<int, int>> VardiesCountAnaImeraDictionary { get; set; } = new Dictionary<DateTime, Dictionary<int, int>> { };

        public List<KeliVardiasDto> KeliVardiasDtos { get; set; } = new List<KeliVardiasDto> { };

        /// <summary>
        /// The initializers already create these dictionaries; reassigning them leaves a new
        /// instance with empty totals either way.
        /// </summary>
        public VardiologioStateService()
        {
            this.ErgazomenoiOresEvdomadasDictionary = new Dictionary<int, decimal>();
            this.ErgazomenoiOresAnaImeraDictionary = new Dictionary<DateTime, Dictionary<int, decimal>>();
            this.VardiesCountAnaImeraDictionary = new Dictionary<DateTime, Dictionary<int, int>>();
        }

        public void SetAvailableErgazomenoi(IEnumerable<ErgazomenosForVardiesDto> ergazomenosForVardiesDtos)
        {
            // Replaces the whole lookup; ToDictionary throws on a null argument or on two entries
            // sharing an Id.
            this.ErgazomenoiSubsetDictionary = ergazomenosForVardiesDtos.ToDictionary(x => x.Id);
        }

        /// <summary>
        /// Must be called after cells change for the Get methods to reflect them.
        /// </summary>
        public void Sync(List<KeliVardiasDto> keliVardiasDtos = null)
        {
            // With null the current KeliVardiasDtos are kept and only the totals are recalculated.
            if (keliVardiasDtos != null)
            {
                // Copies the list, so later adds or removes on the caller's list do not change the
                // state; the cell objects themselves are shared.
                this.KeliVardiasDtos = new List<KeliVardiasDto>(keliVardiasDtos);
            }

            // Fresh dictionaries on each call keep totals from an earlier Sync from being added
            // again.
            this.ErgazomenoiOresEvdomadasDictionary = new Dictionary<int, decimal>();
            this.ErgazomenoiOresAnaImeraDictionary = new Dictionary<DateTime, Dictionary<int, decimal>> { };
            this.VardiesCountAnaImeraDictionary = new Dictionary<DateTime, Dictionary<int, int>> { };

            foreach (var keliVardias in this.KeliVardiasDtos)
            {
                // Whole cell length in hours, e.g. 08:00 to 16:30 gives 8.5; a cell whose Eos is
                // before Apo gives a negative value that is summed like any other.
                decimal ores = (decimal)((keliVardias.Eos - keliVardias.Apo).TotalHours);

                // Days are keyed by Apo.Date only, so a cell from 22:00 to 06:00 puts all 8 hours
                // on its start date, and a day with a cell but no Ergazomenoi still gets an empty
                // inner map.
                if (!this.ErgazomenoiOresAnaImeraDictionary.ContainsKey(keliVardias.Apo.Date))
                {
                    this.ErgazomenoiOresAnaImeraDictionary.Add(keliVardias.Apo.Date, new Dictionary<int, decimal> { });
                }

                if (!this.VardiesCountAnaImeraDictionary.ContainsKey(keliVardias.Apo.Date))
                {
                    this.VardiesCountAnaImeraDictionary.Add(keliVardias.Apo.Date, new Dictionary<int, int> { });
                }

                // Every assigned person gets the full hours of the cell; Ergazomenoi must be
                // non-null, and an id listed twice in one cell is counted twice.
                foreach (var ergazomenos in keliVardias.Ergazomenoi)
                {
                    // Example: id 7 in two Monday cells of 8 and 4 hours ends with 12 hours and a
                    // count of 2 for Monday, and those 12 hours are part of id 7's total across
                    // all days.
                    if (this.ErgazomenoiOresEvdomadasDictionary.ContainsKey(ergazomenos.Id))
                    {
                        this.ErgazomenoiOresEvdomadasDictionary[ergazomenos.Id] += ores;
                    }
                    else
                    {
                        this.ErgazomenoiOresEvdomadasDictionary[ergazomenos.Id] = ores;
                    }

                    if (this.ErgazomenoiOresAnaImeraDictionary[keliVardias.Apo.Date].ContainsKey(ergazomenos.Id))
                    {
                        this.ErgazomenoiOresAnaImeraDictionary[keliVardias.Apo.Date][ergazomenos.Id] += ores;
                    }
                    else
                    {
                        this.ErgazomenoiOresAnaImeraDictionary[keliVardias.Apo.Date][ergazomenos.Id] = ores;
                    }

                    if (this.VardiesCountAnaImeraDictionary[keliVardias.Apo.Date].ContainsKey(ergazomenos.Id))
                    {
                        this.VardiesCountAnaImeraDictionary[keliVardias.Apo.Date][ergazomenos.Id] += 1;
                    }
                    else
                    {
                        this.VardiesCountAnaImeraDictionary[keliVardias.Apo.Date][ergazomenos.Id] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored inner dictionary itself, so changes a caller makes to it alter this
        /// state until the next Sync.
        /// </summary>
        public Dictionary<int, decimal> GetOresErgazomenonGiaImera(DateTime imera)
        {
            // The public setter allows the property to be set to null, so it is checked before
            // use.
            if (this.ErgazomenoiOresAnaImeraDictionary == null)
            {
                return new Dictionary<int, decimal>();
            }

            // Keys are midnight dates from Apo.Date, so an imera with a time part matches nothing
            // and yields an empty dictionary; pass imera.Date.
            if (this.ErgazomenoiOresAnaImeraDictionary.TryGetValue(imera, out var ores))
            {
                return ores;
            }

            return new Dictionary<int, decimal>();
        }

        /// <summary>
        /// Returns 0 when the day has no entry or the id did not work that day, and is subject to
        /// the same midnight-key rule as the method above.
        /// </summary>
        public decimal GetOresErgazomenouGiaImera(int ergazomenosId, DateTime imera)
        {
            if (this.ErgazomenoiOresAnaImeraDictionary == null)
            {
                return 0m;
            }

            if (this.GetOresErgazomenonGiaImera(imera).TryGetValue(ergazomenosId, out var ores))
            {
                return ores;
            }

            return 0m;
        }
        
        /// <summary>
        /// Total hours across all synced cells, or 0 for an id found in none.
        /// </summary>
        public decimal GetOresErgazomenouEvdomadas(int ergazomenosId)
        {
            if(this.ErgazomenoiOresEvdomadasDictionary == null)
            {
                return 0m;
            }

            if(this.ErgazomenoiOresEvdomadasDictionary.TryGetValue(ergazomenosId, out var ores))
            {
                return ores;
            }

            return 0m;
        }
    }
}
