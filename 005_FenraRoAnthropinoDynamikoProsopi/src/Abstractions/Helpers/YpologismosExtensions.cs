/*
 * Totals an employee's prior service in days and converts calculation filters between lists and
 * dash-delimited strings. CalcSynolaProipiresion filters positive and negative records by date. It
 * then caps a copy of the negatives flagged EinaiEkselisomeniStoSimera and sums each side into a
 * general total and four flag subtotals. The two filter helpers read and write the same "-3-5-"
 * form.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers
{
    public static class YpologismosExtensions
    {
        public static SynolaProipiresionDto CalcSynolaProipiresion(
            this List<ErgazomenosProypiresiaDto> proipiresies,
            DateTime imerominiaYpologismou,
            DateTime imerominiaDiorismouAnalipsis)
        {
            // A contract record (ErgazomenosProypiresiaSymvasiDto) counts only if it starts
            // strictly before the appointment or rehire date, so one with a null IschysApo fails
            // the comparison and is dropped. Any other record counts if it has no start or starts
            // on or before the calculation date.
            var proipiresiesThetikes = proipiresies.Where(
                p => p.EidosProypiresias == EidosProypiresias.Thetiki &&
                     (p is ErgazomenosProypiresiaSymvasiDto pys
                        ? pys.IschysApo < imerominiaDiorismouAnalipsis
                        : (p.IschysApo == null || p.IschysApo <= imerominiaYpologismou))
            ).ToList();

            // Negative records are filtered only by the calculation date; a null start counts as
            // in effect.
            var proipiresiesArnitikes = proipiresies
                .Where(p => p.EidosProypiresias == EidosProypiresias.Arnitiki)
                .Where(x => x.IschysApo == null || x.IschysApo <= imerominiaYpologismou)
                .ToList();

            // clone arnitikes ypiresies gia ypologismo
            if (proipiresiesArnitikes.Count > 0)
            {
                // The JSON round trip builds new objects, so capping SynoloImeron below leaves the
                // caller's records unchanged. The items come back typed as
                // ErgazomenosProypiresiaDto.
                var json = JsonSerializer.Serialize(proipiresiesArnitikes);
                proipiresiesArnitikes = JsonSerializer.Deserialize<List<ErgazomenosProypiresiaDto>>(json);

                foreach (var arnitikiProypiresia in proipiresiesArnitikes)
                {
                    if (arnitikiProypiresia.EinaiEkselisomeniStoSimera)
                    {
                        if (arnitikiProypiresia.IschysApo != null)
                        {
                            // The counted days may not exceed what ApoEosSeImeres gives from
                            // IschysApo to the calculation date. For example, 400 recorded days
                            // against a limit of 120 become 120, while a smaller total is kept.
                            var megistesHmeres = arnitikiProypiresia.IschysApo.Value.ApoEosSeImeres(imerominiaYpologismou, arnitikiProypiresia.ImeresErgasias);

                            if (arnitikiProypiresia.SynoloImeron > megistesHmeres)
                            {
                                arnitikiProypiresia.SynoloImeron = megistesHmeres;
                            }
                        }
                    }
                }
            }

            return CalcSynolaProipiresion(proipiresiesThetikes, proipiresiesArnitikes);
        }

        private static SynolaProipiresionDto CalcSynolaProipiresion(List<ErgazomenosProypiresiaDto> thetikesProipiresies, List<ErgazomenosProypiresiaDto> arnitikesProipiresies)
        {
            SynolaProipiresiasDto synolaProipiresionDto = new SynolaProipiresiasDto();

            foreach (var proipiresia in thetikesProipiresies)
            {
                synolaProipiresionDto.GenikoSynolo += proipiresia.SynoloImeron;

                if (proipiresia.Klimakia)
                {
                    synolaProipiresionDto.SynolaKlimakiou += proipiresia.SynoloImeron;
                }
                if (proipiresia.Vathmoi)
                {
                    synolaProipiresionDto.SynolaVathmologiou += proipiresia.SynoloImeron;
                }
                if (proipiresia.Varea)
                {
                    synolaProipiresionDto.SynolaVareon += proipiresia.SynoloImeron;
                }
                if (proipiresia.Pragmatika)
                {
                    synolaProipiresionDto.SynolaPragmatikis += proipiresia.SynoloImeron;
                }
            }
            SynolaProipiresiasDto arnitikesSynolaProipiresionDto = new SynolaProipiresiasDto();

            foreach (var proipiresia in arnitikesProipiresies)
            {
                arnitikesSynolaProipiresionDto.GenikoSynolo += proipiresia.SynoloImeron;

                if (proipiresia.Klimakia)
                {
                    arnitikesSynolaProipiresionDto.SynolaKlimakiou += proipiresia.SynoloImeron;
                }
                if (proipiresia.Vathmoi)
                {
                    arnitikesSynolaProipiresionDto.SynolaVathmologiou += proipiresia.SynoloImeron;
                }
                if (proipiresia.Varea)
                {
                    arnitikesSynolaProipiresionDto.SynolaVareon += proipiresia.SynoloImeron;
                }
                if (proipiresia.Pragmatika)
                {
                    arnitikesSynolaProipiresionDto.SynolaPragmatikis += proipiresia.SynoloImeron;
                }
            }

            // Positive and negative totals are returned side by side and are not netted against
            // each other here.
            return new SynolaProipiresionDto
            {
                SynolaProipiresias = synolaProipiresionDto,
                SynolaMiProsmetrithisasProipiresias = arnitikesSynolaProipiresionDto
            };
        }


        /// <summary>
        /// Parses a dash-delimited filter into a list of T. A null or empty string, or one of two
        /// characters or fewer, gives an empty list.
        /// </summary>
        public static List<T> ExtractListApoFiltroYpologismou<T>(this string filtro)
        {
            List<T> returnList = new List<T>();

            if (!string.IsNullOrEmpty(filtro))
            {
                if (filtro.Length > 2)
                {
                    // The first and last characters are dropped without checking that they are
                    // dashes, so "-3-5-" becomes "3-5" and then splits into "3" and "5".
                    var arrayOfStrings = filtro.Substring(1, filtro.Length - 2).Split('-', StringSplitOptions.None);

                    foreach (var idStr in arrayOfStrings)
                    {
                        // Empty pieces, as produced by "-3--5-", are skipped.
                        if (!string.IsNullOrEmpty(idStr))
                        {
                            // Enum.Parse accepts a member name or numeric text; other types go
                            // through Convert.ChangeType. Either call throws on text it cannot
                            // convert.
                            if (typeof(T).IsEnum)
                            {
                                returnList.Add((T)Enum.Parse(typeof(T), idStr));
                            }
                            else
                            {
                                returnList.Add((T)Convert.ChangeType(idStr, typeof(T)));
                            }
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Writes the form that ExtractListApoFiltroYpologismou reads: [3, 5] gives "-3-5-". A null
        /// or empty list gives an empty string, which parses back to an empty list.
        /// </summary>
        public static string CreateStringApoListFiltronYpologismou(this List<int> value)
        {
            if (value == null || value.Count == 0)
            {
                return "";
            }

            return "-" + string.Join("-", value) + "-";
        }
    }
}
