/*
 * Extension methods over leave intervals (IDiastimaAdeias) of two kinds. A full-day interval
 * covers the date of Apo plus Diarkeia further days, ends inclusive, and ignores time of day. A
 * short (Oligoori) interval starts at the exact Apo timestamp and lasts Diarkeia minutes. GetApo
 * and GetEos apply that rule, and the comparison, overlap and cancellation checks all read bounds
 * through them. The net-duration methods split a set of intervals into cancellations (Anaklisi)
 * and the rest. For each interval they call GetKathariDiarkeiaDiastimatos and subtract the
 * matching cancellations. GetKathariDiarkeiaDiastimatos decides day by day, through
 * CanDateBeCountedAsAdeia and the minutes helper, what counts against schedules, shifts and
 * holidays.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Under the full-day rule, Diarkeia 0 means a single day: Apo 10 Mar with Diarkeia 2 ends on
    /// 12 Mar, and that day is included.
    /// </summary>
    public static class DiastimaAdeiasExtensions
    {
        /// <summary>
        /// Full-day: the Apo date at midnight plus Diarkeia days. Short: the Apo timestamp plus
        /// Diarkeia minutes. For example, Apo 10 Mar 14:00 with Diarkeia 3 gives 13 Mar 00:00 when
        /// full-day, but 10 Mar 14:03 when short.
        /// </summary>
        public static DateTime GetEos(this IDiastimaAdeias adeia)
        {
            if (!adeia.Oligoori)
            {
                return adeia.GetApo().AddDays(adeia.Diarkeia);
            }
            else
            {
                return adeia.GetApo().AddMinutes(adeia.Diarkeia);
            }
        }

        /// <summary>
        /// Keeps the time only for short intervals. For full-day ones the stored Apo is cut to
        /// midnight, so later comparisons see a clean date. Diarkeia is not touched here, so the
        /// end date moves along with the start.
        /// </summary>
        public static void SetApo(this IDiastimaAdeias diastimaAdeias, DateTime apo)
        {
            diastimaAdeias.Apo = diastimaAdeias.Oligoori ? apo : apo.Date;
        }
        /// <summary>
        /// Unlike the interface overload, this DTO keeps Eos as a stored value and derives Diarkeia
        /// from it, so the end stays fixed while the length changes. Set Eos before Apo, or
        /// Diarkeia is computed against a stale end.
        /// </summary>
        public static void SetApo(this AitisiAdeiasDiastimaBaseDto diastimaAdeias, DateTime apo)
        {
            if (diastimaAdeias.Oligoori)
            {
                diastimaAdeias.Apo = apo;
                // Whole minutes between the stored bounds, cast to short. For example, 09:00 to
                // 11:30 gives 150.
                diastimaAdeias.Diarkeia = (short)(diastimaAdeias.Eos - diastimaAdeias.Apo).TotalMinutes;
            }
            else
            {
                diastimaAdeias.Apo = apo.Date;
                // Both sides are reduced to dates, so 10 Mar to 12 Mar gives 2. A same-day range
                // gives 0, which matches the single-day convention GetEos reads back.
                diastimaAdeias.Diarkeia = (short)(diastimaAdeias.Eos.Date - diastimaAdeias.Apo.Date).TotalDays;
            }
        }
        /// <summary>
        /// Mirror of the DTO SetApo: it stores the end and recomputes Diarkeia against the current
        /// Apo, truncating to dates for full-day intervals.
        /// </summary>
        public static void SetEos(this AitisiAdeiasDiastimaBaseDto diastimaAdeias, DateTime eos)
        {
            if (diastimaAdeias.Oligoori)
            {
                diastimaAdeias.Eos = eos;
                diastimaAdeias.Diarkeia = (short)(diastimaAdeias.Eos - diastimaAdeias.Apo).TotalMinutes;
            }
            else
            {
                diastimaAdeias.Eos = eos.Date;
                diastimaAdeias.Diarkeia = (short)(diastimaAdeias.Eos.Date - diastimaAdeias.Apo.Date).TotalDays;
            }
        }
        /// <summary>
        /// The normalised start that every other method in this class compares with: the date alone
        /// for full-day, the full timestamp for short.
        /// </summary>
        public static DateTime GetApo(this IDiastimaAdeias diastimaAdeias)
        {
            return diastimaAdeias.Oligoori ? diastimaAdeias.Apo : diastimaAdeias.Apo.Date;
        }
        /// <summary>
        /// Tells whether the interval touches the given date. For short intervals, the optional
        /// offsets can narrow the part of the day that is checked.
        /// </summary>
        public static bool IsxyeiToDiastimaStis(this IDiastimaAdeias diastimaAdeias,
          DateTime imerominia,
          TimeSpan? checkOligooriApo = null,
          TimeSpan? checkOligooriEos = null
        )
        {
            if (diastimaAdeias.Oligoori)
            {
                // The check window starts as the whole calendar day, from midnight to 23:59:59.
                DateTime startPeriod = new DateTime(imerominia.Year, imerominia.Month, imerominia.Day, 0, 0, 0);

                DateTime endPeriod = new DateTime(imerominia.Year, imerominia.Month, imerominia.Day, 23, 59, 59);


                if (checkOligooriApo.HasValue)
                {
                    // The start offset is added to midnight. For example, 08:00 moves the window
                    // start to 08:00 on that day.
                    startPeriod = startPeriod + checkOligooriApo.Value;
                }

                if (checkOligooriEos.HasValue)
                {
                    // The end offset is added to the already shifted start, not to midnight. With
                    // Apo offset 08:00 and Eos offset 04:00, the window runs 08:00–12:00.
                    endPeriod = startPeriod + checkOligooriEos.Value;
                }

                // Inclusive overlap on both ends, so an interval ending exactly at the window
                // start still counts.
                return diastimaAdeias.GetApo() <= endPeriod &&
                    diastimaAdeias.GetEos() >= startPeriod;
            }
            else
            {
                // Time of day is dropped, so any timestamp on a covered date matches
                // GetApo..GetEos inclusive.
                DateTime imerominiaToCheck = imerominia.Date;

                return diastimaAdeias.GetApo() <= imerominiaToCheck &&
                    diastimaAdeias.GetEos() >= imerominiaToCheck;
            }
        }

        /// <summary>
        /// Equality over request, leave type, normalised bounds, mode and cancellation flag.
        /// Diarkeia is compared only through the derived end.
        /// </summary>
        public static bool IsEqual(this IDiastimaAdeias one, IDiastimaAdeias other)
        {
            return one.AitisiAdeiasId == other.AitisiAdeiasId &&
                 one.EidosAdeiasId == other.EidosAdeiasId &&
                 one.GetApo() == other.GetApo() &&
                 one.GetEos() == other.GetEos() &&
                 one.Oligoori == other.Oligoori &&
                one.Anaklisi == other.Anaklisi;
        }
        /// <summary>
        /// True when diastimaForCheck fully contains diastimaAnaklithen with the same leave type
        /// and mode. The request id and the Anaklisi flags are not compared.
        /// </summary>
        public static bool IsAntistoixoDiastimaAnaklithentos(
            this IDiastimaAdeias diastimaForCheck,
            IDiastimaAdeias diastimaAnaklithen)
        {
            return diastimaForCheck.EidosAdeiasId == diastimaAnaklithen.EidosAdeiasId &&
                            diastimaForCheck.Oligoori == diastimaAnaklithen.Oligoori &&
                            diastimaForCheck.GetEos() >= diastimaAnaklithen.GetEos() &&
                             diastimaForCheck.GetApo() <= diastimaAnaklithen.GetApo();
        }

        /// <summary>
        /// True when the first argument is a cancellation and the second is not, both share
        /// request, leave type and mode, and the cancellation lies within the interval's bounds,
        /// ends included.
        /// </summary>
        public static bool IsAnaklisiDiastimatos(this IDiastimaAdeias diastimaToCheckWithAnaklisi, IDiastimaAdeias diastima)
        {
            return diastimaToCheckWithAnaklisi.Anaklisi &&
                !diastima.Anaklisi &&
                diastimaToCheckWithAnaklisi.AitisiAdeiasId == diastima.AitisiAdeiasId &&
                diastimaToCheckWithAnaklisi.EidosAdeiasId == diastima.EidosAdeiasId &&
                diastimaToCheckWithAnaklisi.Oligoori == diastima.Oligoori &&
                diastimaToCheckWithAnaklisi.GetEos() <= diastima.GetEos() &&
                diastimaToCheckWithAnaklisi.GetApo() <= diastima.GetEos() &&
                diastimaToCheckWithAnaklisi.GetApo() >= diastima.GetApo() &&
                diastimaToCheckWithAnaklisi.GetEos() >= diastima.GetApo();
        }

        /// <summary>
        /// True only for a cancellation with exactly the same normalised bounds, leave type and
        /// mode as a non-cancelled interval. The request id is not compared here;
        /// GetKatharaYpodiastimata... checks it before calling.
        /// </summary>
        public static bool IsAnaklisiOloklirouTouDiastimatos(this IDiastimaAdeias diastimaMeAnaklisiToCheck, IDiastimaAdeias diastimaXorisAnaklisi)
        {
            return diastimaMeAnaklisiToCheck.EidosAdeiasId == diastimaXorisAnaklisi.EidosAdeiasId &&
                diastimaMeAnaklisiToCheck.Oligoori == diastimaXorisAnaklisi.Oligoori &&
                diastimaMeAnaklisiToCheck.GetEos() == diastimaXorisAnaklisi.GetEos() &&
                diastimaMeAnaklisiToCheck.GetApo() == diastimaXorisAnaklisi.GetApo() &&
                diastimaMeAnaklisiToCheck.Anaklisi &&
                !diastimaXorisAnaklisi.Anaklisi;
        }


        /// <summary>
        /// Cuts short cancellations out of one short interval. It returns the remaining pieces as
        /// new TDiastima instances, which need a parameterless constructor, and throws for full-day
        /// input.
        /// </summary>
        public static List<IDiastimaAdeias> GetKatharaYpodiastimataOligoorouDiastimatosXorisAnakliseis<TDiastima>
            (this IDiastimaAdeias diastimaXoris, List<IDiastimaAdeias> oligooresAnakliseis) where TDiastima : IDiastimaAdeias
        {

            List<IDiastimaAdeias> diastimataOloklirwmenis = new List<IDiastimaAdeias>();

            if (!diastimaXoris.Oligoori)
            {
                throw new InvalidOperationException("Method is available only for diastimaXoris: Oligoori");
            }

            // before and after are the exact start and end of the interval, used to detect
            // cancellations aligned with either edge.
            DateTime before = diastimaXoris.Apo;
            DateTime after = diastimaXoris.Apo.AddMinutes(diastimaXoris.Diarkeia);

            // Only short cancellations are used, in start order. Each one that matches the request
            // and leave type is cut from the whole original interval, not from pieces made by
            // earlier ones, and all pieces go into the same list.
            var cDiastimata = oligooresAnakliseis.Where(c => c.Oligoori == true).OrderBy(c => c.Apo);
            foreach (var diastima in cDiastimata)
            {
                if (diastima.EidosAdeiasId == diastimaXoris.EidosAdeiasId &&
                   diastima.AitisiAdeiasId == diastimaXoris.AitisiAdeiasId)
                {
                    // A cancellation covering the whole interval ends the method at once,
                    // returning whatever was collected so far. That is an empty list if this is
                    // the first match.
                    if (diastima.IsAnaklisiOloklirouTouDiastimatos(diastimaXoris))
                    {
                        //epistrefei kai adeiazei ton diastimaXoris xoris ypodiastimata
                        //logika: to diastimaXoris, automata anaktatai kai den ypollogizetai sto yponlogismo adeias
                        //xoris na mpei se ayto to if
                        return diastimataOloklirwmenis;
                    }

                    var currDiastimaAnaklisiApo = diastima.Apo;
                    var currDiastimaAnaklisiEos = diastima.Apo.AddMinutes(diastima.Diarkeia);

                    // Edges are compared after TrimSeconds, so a cancellation aligned to the same
                    // minute as the interval start or end is treated as aligned.
                    bool xronikoAnafora = before.TrimSeconds() == currDiastimaAnaklisiApo.TrimSeconds();

                    bool xronikoMeta = after.TrimSeconds() == currDiastimaAnaklisiEos.TrimSeconds();


                    // Cancellation at the start: only the tail remains. For example, 09:00 for 240
                    // min with cancel 09:00–10:00 gives a piece starting 10:00 of 180 min.
                    if (xronikoAnafora)
                    {
                        var ypodiastimaAfterAnaklisi = Activator.CreateInstance(typeof(TDiastima)) as IDiastimaAdeias;
                        ypodiastimaAfterAnaklisi.Apo = diastimaXoris.Apo.AddMinutes(diastima.Diarkeia);
                        ypodiastimaAfterAnaklisi.Diarkeia = (short)(diastimaXoris.Apo.AddMinutes(diastimaXoris.Diarkeia) - ypodiastimaAfterAnaklisi.Apo).TotalMinutes;
                        ypodiastimaAfterAnaklisi.EidosAdeiasId = diastimaXoris.EidosAdeiasId;
                        ypodiastimaAfterAnaklisi.AitisiAdeiasId = diastimaXoris.AitisiAdeiasId;
                        ypodiastimaAfterAnaklisi.Oligoori = true;
                        // Pieces of zero or negative length are dropped, so a cancellation
                        // reaching the interval's end leaves nothing.
                        if (ypodiastimaAfterAnaklisi.Diarkeia > 0)
                        {
                            diastimataOloklirwmenis.Add(ypodiastimaAfterAnaklisi);
                        }
                    }
                    else
                    if (xronikoMeta)
                    {
                        var ypodiastimaBeforeAnaklisi = Activator.CreateInstance(typeof(TDiastima)) as IDiastimaAdeias;
                        ypodiastimaBeforeAnaklisi.Apo = diastimaXoris.Apo;
                        ypodiastimaBeforeAnaklisi.Diarkeia = (short)(currDiastimaAnaklisiApo - ypodiastimaBeforeAnaklisi.Apo).TotalMinutes;
                        ypodiastimaBeforeAnaklisi.EidosAdeiasId = diastimaXoris.EidosAdeiasId;
                        ypodiastimaBeforeAnaklisi.AitisiAdeiasId = diastimaXoris.AitisiAdeiasId;
                        ypodiastimaBeforeAnaklisi.Oligoori = true;
                        if (ypodiastimaBeforeAnaklisi.Diarkeia > 0)
                        {
                            diastimataOloklirwmenis.Add(ypodiastimaBeforeAnaklisi);
                        }
                    }
                    else
                    {
                        // Cancellation in the middle gives two pieces. For example, 09:00–13:00
                        // with cancel 10:00–11:00 gives 09:00 for 60 min and 11:00 for 120 min.
                        var ypodiastimaBeforeAnaklisi = Activator.CreateInstance(typeof(TDiastima)) as IDiastimaAdeias;
                        ypodiastimaBeforeAnaklisi.Apo = diastimaXoris.Apo;
                        ypodiastimaBeforeAnaklisi.Diarkeia = (short)(diastima.Apo - ypodiastimaBeforeAnaklisi.Apo).TotalMinutes;
                        ypodiastimaBeforeAnaklisi.EidosAdeiasId = diastimaXoris.EidosAdeiasId;
                        ypodiastimaBeforeAnaklisi.AitisiAdeiasId = diastimaXoris.AitisiAdeiasId;
                        ypodiastimaBeforeAnaklisi.Oligoori = true;
                        if (ypodiastimaBeforeAnaklisi.Diarkeia > 0)
                        {
                            diastimataOloklirwmenis.Add(ypodiastimaBeforeAnaklisi);
                        }

                        var ypodiastimaAfterAnaklisi = Activator.CreateInstance(typeof(TDiastima)) as IDiastimaAdeias;
                        ypodiastimaAfterAnaklisi.Apo = currDiastimaAnaklisiEos;
                        ypodiastimaAfterAnaklisi.Diarkeia = (short)(after - ypodiastimaAfterAnaklisi.Apo).TotalMinutes;
                        ypodiastimaAfterAnaklisi.EidosAdeiasId = diastimaXoris.EidosAdeiasId;
                        ypodiastimaAfterAnaklisi.AitisiAdeiasId = diastimaXoris.AitisiAdeiasId;
                        ypodiastimaAfterAnaklisi.Oligoori = true;
                        if (ypodiastimaAfterAnaklisi.Diarkeia > 0)
                        {
                            diastimataOloklirwmenis.Add(ypodiastimaAfterAnaklisi);
                        }
                    }

                }
            }
            return diastimataOloklirwmenis;
        }

        /// <summary>
        /// Builds display text. Short intervals show the date and the from–to times. Full-day
        /// intervals show one date when they start and end on the same day, otherwise a from–to
        /// date range that begins with a space.
        /// </summary>
        public static string GetPerigrafiImerominionDiastimatos(this IDiastimaAdeias diastimaAdeias)
        {
            if (diastimaAdeias.Oligoori)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append($"Ολιγόωρη {diastimaAdeias.GetApo().ToString("dd/MM/yyyy")}");
                sb.Append($" από {diastimaAdeias.GetApo().ToString("HH:mm")} έως {diastimaAdeias.GetEos().ToString("HH:mm")}");
                return sb.ToString();
            }
            else
            if (diastimaAdeias.GetApo().Date == diastimaAdeias.GetEos().Date)
            {
                return $"{diastimaAdeias.GetApo().ToString("dd/MM/yyyy")}";
            }
            else
            {
                return $" από {diastimaAdeias.GetApo().ToString("dd/MM/yyyy")} έως {diastimaAdeias.GetEos().ToString("dd/MM/yyyy")}";
            }
        }

        /// <summary>
        /// Splits a full-day interval at onDate into two copies built through a TDiastimaDto
        /// constructor that takes the source interval.
        /// </summary>
        public static List<TDiastimaDto> DiaspasiDiastimatosSeImerominia<TDiastimaDto>(this TDiastimaDto diastima, DateTime onDate) where TDiastimaDto : IDiastimaAdeias
        {
            List<TDiastimaDto> diaspasmenaDiastimata = new List<TDiastimaDto>();
            var eos = diastima.GetEos();
            // Splitting happens only for full-day intervals when onDate lies strictly inside, so
            // neither edge date can be a split point.
            bool paramenieOlokliroSkel = !diastima.Oligoori & (onDate.Date > diastima.Apo.Date && onDate.Date < eos.Date);

            if (paramenieOlokliroSkel)
            {
                TDiastimaDto xoris = (TDiastimaDto)Activator.CreateInstance(typeof(TDiastimaDto), diastima);
                // The first piece keeps Apo and ends on onDate itself. For example, Apo 1st,
                // onDate 4th gives Diarkeia 3, ending on the 4th.
                xoris.Diarkeia = Math.Abs((short)(xoris.Apo.Date - onDate.Date).Days);

                TDiastimaDto meta = (TDiastimaDto)Activator.CreateInstance(typeof(TDiastimaDto), diastima);
                // The second piece starts the day after onDate and keeps the original end. For
                // example, 5th to 8th gives Diarkeia 3.
                meta.Apo = onDate.AddDays(1);
                meta.Diarkeia = Math.Abs((short)(meta.Apo.Date - eos.Date).Days);

                diaspasmenaDiastimata.Add(xoris);
                diaspasmenaDiastimata.Add(meta);
                return diaspasmenaDiastimata;
            }

            // Short intervals and dates outside the interior come back as a one-item list holding
            // the original instance, not a copy.
            return new List<TDiastimaDto>() { diastima };
        }
        /// <summary>
        /// Builds a cancellation with the same request, type, mode, normalised start and Diarkeia.
        /// Its GetApo and GetEos therefore equal the source's, and
        /// IsAnaklisiOloklirouTouDiastimatos accepts it against a non-cancelled source.
        /// </summary>
        public static T GetOlikiAnaklisiDiastimatos<T>(this IDiastimaAdeias diastimaAdeias) where T : class, IDiastimaAdeias
        {
            T t = System.Activator.CreateInstance(typeof(T)) as T;
            t.AitisiAdeiasId = diastimaAdeias.AitisiAdeiasId;
            t.EidosAdeiasId = diastimaAdeias.EidosAdeiasId;
            t.Apo = diastimaAdeias.GetApo();
            t.Diarkeia = diastimaAdeias.Diarkeia;
            t.Anaklisi = true;
            t.Oligoori = diastimaAdeias.Oligoori;
            return t;
        }

        /// <summary>
        /// Returns, as a new list, the items of otherDiastimata that DoDiastimataAdeiasDatesOverlap
        /// reports as overlapping this interval, ends inclusive.
        /// </summary>
        public static IEnumerable<IDiastimaAdeias> GetEpikaliptomenaDiastimata(this IDiastimaAdeias diastimaAdeias,
            IEnumerable<IDiastimaAdeias> otherDiastimata)
        {
            List<IDiastimaAdeias> diastimataPouEpikalyptounTouParontos = new List<IDiastimaAdeias>();

            foreach (var diastima in otherDiastimata)
            {
                if (DoDiastimataAdeiasDatesOverlap(diastimaAdeias, diastima))
                {
                    diastimataPouEpikalyptounTouParontos.Add(diastima);
                }
            }

            return diastimataPouEpikalyptounTouParontos;
        }

        /// <summary>
        /// Pairwise overlap check over the whole sequence, which is enumerated again for each item,
        /// so the cost grows with the square of the count. It returns true at the first overlap
        /// found.
        /// </summary>
        public static bool IparxounEpikaliptomenaDiastimata(this IEnumerable<IDiastimaAdeias> diastimataListToCheck)
        {
            foreach (var diastima in diastimataListToCheck)
            {
                // Items equal to the current one under IsEqual, including itself and exact
                // duplicates, are left out, so duplicates alone never count as an overlap.
                IEnumerable<IDiastimaAdeias> diastimataGiaEpikalypsi =
                    diastimataListToCheck.Where(d => IsEqual(d, diastima) == false);

                var epikalimenesImeres = diastima.GetEpikaliptomenaDiastimata(diastimataGiaEpikalypsi);

                if (epikalimenesImeres?.Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Net length of a request in days and minutes: each non-cancelled interval's countable
        /// duration minus the durations of the cancellations that fall inside it.
        /// </summary>
        public static (decimal HmeraPouAneuthyneiIAitisi, int kathariDiarkeiaAdeiasSeLeptaOliIAitisi) GetKatharesImeresDiastimaton
        (
           this IEnumerable<IDiastimaAdeias> diastimataListToCheck,
           int? ergazomenosId,
           IEnumerable<OrarioErgazomenouMeOrarioDetailDto> orariaErgazomenouDtos,
           IEnumerable<ErgazomenosVardiaDto> vardiesErgazomenouDtos,
           IEnumerable<ArgiaDto> argiesDtos,
           params EidosAdeiasDto[] eidiAdeias
        )
        {
            decimal kathariDiarkeiaSeImeresOliAitisi = 0;
            int kathariDiarkeiaSeLeptaOliAitisi = 0;

            var anaklisisDiastimata = diastimataListToCheck.Where(d => d.Anaklisi);
            var diastimataChoris = diastimataListToCheck.Where(d => d.Anaklisi == false);

            foreach (var diastima in diastimataChoris)
            {
                // Intervals whose leave type is not in eidiAdeias are skipped entirely and add
                // nothing.
                var eidosAdeias = eidiAdeias.FirstOrDefault(e => e.Id == diastima.EidosAdeiasId);

                if (eidosAdeias != null)
                {
                    // Only shifts whose dates touch the interval's dates are passed on.
                    var vardies = vardiesErgazomenouDtos.Where(v => v.Apo.Date <= diastima.GetEos().Date && diastima.Apo.Date <= v.Eos.Date);

                    //bres kathara diastimata xoris ta anaklithenta
                    var query = GetKathariDiarkeiaDiastimatos(argiesDtos,
                    orariaErgazomenouDtos, vardies,
                    eidosAdeias,
                    diastima.Oligoori, diastima.Diarkeia,
                    diastima.GetApo(), diastima.GetEos(), ergazomenosId
                    );

                    // Cancellations are counted with the parent interval's shifts and subtracted
                    // from its totals. For example, 5 days with a 2-day cancellation inside adds
                    // 3.
                    var anaklethenta = anaklisisDiastimata.Where(d => d.IsAnaklisiDiastimatos(diastima));
                    if (anaklethenta.Any())
                    {
                        decimal totalDaysAnaklethenton = anaklethenta.Sum(dAnakl =>
                                   GetKathariDiarkeiaDiastimatos(argiesDtos,
                                      orariaErgazomenouDtos, vardies,
                                      eidosAdeias,
                                      dAnakl.Oligoori, dAnakl.Diarkeia,
                                      dAnakl.GetApo(), dAnakl.GetEos(), ergazomenosId
                                ).TotalDays);

                       

                        int totalMinutesAnaklethenton = anaklethenta.Sum(dAnakl =>
                                    GetKathariDiarkeiaDiastimatos(argiesDtos,
                                        orariaErgazomenouDtos, vardies,
                                        eidosAdeias,
                                        dAnakl.Oligoori, dAnakl.Diarkeia,
                                        dAnakl.GetApo(), dAnakl.GetEos(), ergazomenosId
                                    ).TotalMinutes);

                        kathariDiarkeiaSeImeresOliAitisi +=
                                    (query.TotalDays - totalDaysAnaklethenton);

                        kathariDiarkeiaSeLeptaOliAitisi +=
                                  (query.TotalMinutes - totalMinutesAnaklethenton);

                    }
                    else
                    {
                        kathariDiarkeiaSeImeresOliAitisi += query.TotalDays;
                        kathariDiarkeiaSeLeptaOliAitisi += query.TotalMinutes;
                    }
                }
            }
            return (kathariDiarkeiaSeImeresOliAitisi, kathariDiarkeiaSeLeptaOliAitisi);
        }

        /// <summary>
        /// Like GetKatharesImeresDiastimaton, but for a single leave type, counting only the days
        /// between apoOriou and eosOriou. No employee id is passed on, so schedule lookups get
        /// null.
        /// </summary>
        public static (decimal KathariDiarkeiaSeImeres, int KathariDiarkeiaSeLeptaOliAitisi)
            GetKatharesImeresDiastimatonApoEos
        (
           this IEnumerable<IDiastimaAdeias> diastimataListToCheck,
           IEnumerable<OrarioErgazomenouMeOrarioDetailDto> orariaErgazomenouDtos,
           IEnumerable<ErgazomenosVardiaDto> vardiesErgazomenouDtos,
           IEnumerable<ArgiaDto> argiesDtos,
           EidosAdeiasDto eidosAdeias,
           DateTime apoOriou,
           DateTime eosOriou
        )
        {
            decimal kathariDiarkeiaSeImeresOliAitisi = 0;
            int kathariDiarkeiaSeLeptaOliAitisi = 0;
            // Bounds are reduced to dates, so the time of day in the arguments never matters.
            apoOriou = apoOriou.Date;
            eosOriou = eosOriou.Date;

            var anaklisisDiastimata = diastimataListToCheck.Where(d => d.EidosAdeiasId == eidosAdeias.Id && d.Anaklisi);
            // An interval is taken when any of its dates falls within the bounds. Both ends are
            // clipped below.
            var diastimataChoris = diastimataListToCheck.Where(d => d.EidosAdeiasId == eidosAdeias.Id && d.Anaklisi == false &&
               apoOriou.Date <= d.GetEos().Date &&
               d.GetApo().Date <= eosOriou.Date);

            foreach (var diastima in diastimataChoris)
            {
                // Each interval is clipped to the bounds. For example, 28 Mar–3 Apr with bounds
                // 1–30 Apr is counted as 1–3 Apr. For short intervals only the date of Apo is
                // passed on, together with Diarkeia.
                DateTime currDiastimaApo = diastima.Apo.Date;
                DateTime currDiastimaEos = diastima.GetEos().Date;

                if (currDiastimaApo < apoOriou)
                {
                    currDiastimaApo = apoOriou;
                }

                if (currDiastimaEos > eosOriou)
                {
                    currDiastimaEos = eosOriou;
                }

                // Shifts are taken from the clipped dates. A null shift list stays null, and
                // GetKathariDiarkeiaDiastimatos accepts that.
                var vardies = vardiesErgazomenouDtos?.Where(v => v.Apo.Date <= currDiastimaEos.Date && currDiastimaApo.Date <= v.Eos.Date);

                var query = GetKathariDiarkeiaDiastimatos(
                   argiesDtos,
                   orariaErgazomenouDtos, vardies, eidosAdeias,
                   diastima.Oligoori, diastima.Diarkeia,
                   currDiastimaApo, currDiastimaEos
                );


                var anaklethenta = anaklisisDiastimata.Where(d => d.IsAnaklisiDiastimatos(diastima));

                if (anaklethenta.Any())
                {
                    decimal totalDaysAnaklethenton = 0;
                    int totalMinutesAnaklethenton = 0;
                    foreach (var dAnakl in anaklethenta)
                    {
                        // Cancellations are clipped to the same bounds before counting, so only
                        // their in-range part is subtracted.
                        DateTime currDiastimaAnaklisisApo = dAnakl.Apo.Date;
                        DateTime currDiastimaAnaklisisEos = dAnakl.GetEos().Date;

                        if (currDiastimaAnaklisisApo < apoOriou)
                        {
                            currDiastimaAnaklisisApo = apoOriou;
                        }

                        if (currDiastimaAnaklisisEos > eosOriou)
                        {
                            currDiastimaAnaklisisEos = eosOriou;
                        }

                        var vardiesAnaklisis = vardiesErgazomenouDtos?.Where(v => v.Apo.Date <= currDiastimaAnaklisisEos.Date && currDiastimaAnaklisisApo.Date <= v.Eos.Date);
                        var queryDaysLeptaAnaklisisDiastimatos = GetKathariDiarkeiaDiastimatos
                        (
                            argiesDtos,
                            orariaErgazomenouDtos, vardiesAnaklisis, eidosAdeias,
                            dAnakl.Oligoori, dAnakl.Diarkeia,
                            currDiastimaAnaklisisApo, currDiastimaAnaklisisEos
                        );
                        totalDaysAnaklethenton += queryDaysLeptaAnaklisisDiastimatos.TotalDays;
                        totalMinutesAnaklethenton += queryDaysLeptaAnaklisisDiastimatos.TotalMinutes;

                    }

                    kathariDiarkeiaSeImeresOliAitisi += (query.TotalDays - totalDaysAnaklethenton);
                    kathariDiarkeiaSeLeptaOliAitisi += (query.TotalMinutes - totalMinutesAnaklethenton);

                }
                else
                {
                    kathariDiarkeiaSeImeresOliAitisi += query.TotalDays;
                    kathariDiarkeiaSeLeptaOliAitisi += query.TotalMinutes;
                }
            }


            return (kathariDiarkeiaSeImeresOliAitisi, kathariDiarkeiaSeLeptaOliAitisi);
        }

        /// <summary>
        /// Countable length of one interval as days (decimal) and minutes, plus a Message for days
        /// that could not be counted. Diarkeia is read only in the short path; the full-day path
        /// walks the dates from apoToCheck to eosToCheck.
        /// </summary>
        public static GetKathariDiarkeiaDiastimatosDto GetKathariDiarkeiaDiastimatos
        (
          IEnumerable<ArgiaDto> argies,
          IEnumerable<OrarioErgazomenouMeOrarioDetailDto> orariaErgazomenou,
          IEnumerable<ErgazomenosVardiaDto> vardiesErgazomenou,
          EidosAdeiasDto eidosAdeias,
          bool isOligoori,
          decimal diarkeia,
          DateTime apoToCheck,
          DateTime eosToCheck,
          int? ergazomenosId = null,
          bool useDefaultOrarioIfNull = false
        )
        {


            GetKathariDiarkeiaDiastimatosDto result = new GetKathariDiarkeiaDiastimatosDto();

            int nOrariaToCheck = orariaErgazomenou.Count();

            // The schedule in force at the start date. When none is found, the result has zero
            // totals and a message instead of an exception.
            OrarioDetailDto orarioErgForDateCheck =
                orariaErgazomenou.GetOrarioOrDefault(apoToCheck, ergazomenosId, useDefaultOrarioIfNull);

            if (orarioErgForDateCheck == null)
            {
                result.Message = $"Δε βρέθηκε Ωράριο στο διάστημα {apoToCheck.ToString("dd/MM/yyyy")} - {eosToCheck.ToString("dd/MM/yyyy")}";
                return result;
            }

            if (isOligoori)
            {


                // For short leave, only a shift starting on the same date is used, and whether any
                // shift touches that week is also checked.
                ErgazomenosVardiaDto vardia = vardiesErgazomenou?.FirstOrDefault(v => v.Apo.Date == apoToCheck.Date);

                DateRange evdomada = DateTimeHelper.GetEvdomadaPouPeriexeiTinImerominia(apoToCheck.Date);

                bool exeiVardiaMesaStinEvdomada = vardiesErgazomenou?.Any(v => evdomada.Intersects(new DateRange(v.Apo, v.Eos))) ?? false;

                if (CanDateBeCountedAsAdeia(argies,
                    eidosAdeias, apoToCheck,
                    orarioErgForDateCheck, vardia, exeiVardiaMesaStinEvdomada)
                  )
                {
                    if (vardia != null)//an einai me Vardia to Oligoori
                    {

                        // With a shift, the day fraction is the leave minutes over the shift
                        // length. For example, 120 min of a 480-min shift gives 0.25. A
                        // zero-length shift leaves zero totals.
                        var totalMinutesVardias = (vardia.Eos - vardia.Apo).TotalMinutes;

                        if (totalMinutesVardias == 0)
                        {
                            return result;
                        }

                        result.TotalDays = Math.Round((diarkeia / (decimal)totalMinutesVardias), 3);
                        result.TotalMinutes = (int)diarkeia;
                    }
                    else//an einai Stathero Oligoori 
                    {

                        int leptaOrarioEvdomadas = orarioErgForDateCheck.LeptaEvdomadiaios;
                        // Without a shift, one day's worth is the weekly minutes divided by the
                        // number of schedule days, and that division is int over int.
                        int nImeresOrariouAfoCoreItanOliEvdomada = orarioErgForDateCheck.ImeresEvdomadas()?.Count() ?? 0;

                        if (leptaOrarioEvdomadas == 0 || nImeresOrariouAfoCoreItanOliEvdomada == 0)
                        {
                            return result;
                        }

                        // For example, 2400 weekly minutes over 5 days gives 480, so 120 leave
                        // minutes is 0.25. 2000 over 6 days gives 333 before the decimal division.
                        var fractionOfWeek = diarkeia / (leptaOrarioEvdomadas / nImeresOrariouAfoCoreItanOliEvdomada);
                        result.TotalDays = Math.Round(fractionOfWeek, 3);
                        result.TotalMinutes = (int)diarkeia;
                    }
                }
                else
                {
                    result.Message = $"Δε μπόρεσε να μετρηθεί σαν Ολιγόωρη Άδεια η ημέρα {apoToCheck.ToString("dd/MM/yyyy")}";
                    return result;
                }
            }
            else
            {
                // Full-day leave counts one day per countable date from the start date through
                // eosToCheck, both inclusive, adding that date's minutes too.
                var currDate = apoToCheck.Date;

                while (currDate <= eosToCheck)
                {
                    //elegxw panta orario an uparxoun perissotera apo ena
                    if (nOrariaToCheck > 1)
                    {
                        // kai vriskw to orario pou anaferete stin imerominia pou diasxizw
                        orarioErgForDateCheck = orariaErgazomenou.GetOrarioOrDefault(currDate.Date, ergazomenosId, false);

                        if (orarioErgForDateCheck == null)
                        {

                            throw new Exception($"Υπάρχει σφάλμα στα Ωράρια του Εργαζομένου {ergazomenosId} για την Αίτηση με Είδος Αδείας {eidosAdeias.Perigrafi} στο Διάστημα {apoToCheck.ToString("dd/MM/yyyy")}-{eosToCheck.ToString("dd/MM/yyyy")}");
                        }

                    }

                    // A shift counts for a date only when it starts on that same date.
                    var vardia = vardiesErgazomenou?.FirstOrDefault(v => v.Apo.Date == currDate.Date);


                    DateRange evdomada = DateTimeHelper.GetEvdomadaPouPeriexeiTinImerominia(currDate);

                    bool exeiVardiaMesaStinEvdomada = vardiesErgazomenou?.Any(v => evdomada.Intersects(new DateRange(v.Apo, v.Eos))) ?? false;


                    if (CanDateBeCountedAsAdeia(argies,
                        eidosAdeias, currDate.Date,
                        orarioErgForDateCheck, vardia, exeiVardiaMesaStinEvdomada))
                    {
                        result.TotalDays += decimal.One;
                        result.TotalMinutes += _getLeptaAdeiasGiaOlokliriImera(orarioErgForDateCheck, currDate, vardia);
                    }
                    else
                    {
                        // Messages for skipped days are appended with no separator between them.
                        result.Message += $"Δε μπόρεσε να μετρηθεί σαν Άδεια η ημέρα {currDate.ToString("dd/MM/yyyy")}";
                    }



                    currDate = currDate.AddDays(1);
                }
            }

            return result;
        }

        #region Kathari diarkeia - Pvt Helpers

        /// <summary>
        /// Minutes a full leave day costs. Stathero uses the schedule's minutes for that date.
        /// Metavallomeno uses the shift's length or, in five-day mode without a shift, the standard
        /// daily schedule. Any other case gives 0.
        /// </summary>
        private static int _getLeptaAdeiasGiaOlokliriImera(OrarioDetailDto orario, DateTime currDate, ErgazomenosVardiaDto vardia)
        {
            if (orario.EidosOrariou == EidosOrariou.Stathero)
            {
                return orario.LeptaOrariouImeras(currDate);
            }
            else if (orario.EidosOrariou == EidosOrariou.Metavallomeno)
            {
                if (vardia != null)
                {
                    return (int)(vardia.Eos - vardia.Apo).TotalMinutes;
                }
                else
                {
                    if (!orario.TroposLeitourgiasMetavallomenouGiaAdeies.HasValue)
                    {
                        throw new Exception("TroposLeitourgiasMetavallomenouGiaAdeies should not be null");
                    }

                    if (orario.TroposLeitourgiasMetavallomenouGiaAdeies.Value == TroposLeitourgiasMetavallomenouOrariouGiaAdeies.Penthimero)
                    {
                        // Five-day (Penthimero) mode counts the minutes of the standard daily schedule for that
                        // date. Any other mode counts 0 minutes.
                        return _getLeptaAdeiasGiaOlokliriImera(OrarioExtensions.GetTypikoOrarioKathimerines(), currDate, null);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Decides whether one date is charged as leave. Holidays are matched on Imerominia equal
        /// to the date at midnight and TyposArgias.Argia; then the schedule kind picks the fixed or
        /// variable rule.
        /// </summary>
        public static bool CanDateBeCountedAsAdeia(IEnumerable<ArgiaDto> argies, EidosAdeiasDto eidosAdeias, DateTime currDate, OrarioDetailDto orarioErg,
            ErgazomenosVardiaDto vardiaErg, bool exeiVardiaMesaStinEvdomada)
        {
            bool einaiArgia = argies.Any(x => x.Imerominia == currDate.Date && x.TyposArgias == TyposArgias.Argia);

            if (orarioErg.EidosOrariou != EidosOrariou.Stathero)
            {
                return _canDateBeCountedAsAdeiaForMetavallomenoOrario(eidosAdeias, currDate, orarioErg, vardiaErg, einaiArgia, exeiVardiaMesaStinEvdomada);
            }
            return _canDateBeCountedAsAdeiaForStatheroOrario(eidosAdeias, currDate, orarioErg, einaiArgia);
        }

        /// <summary>
        /// Fixed rule: weekends and holidays always count for leave types with
        /// MetranePantaSKKaiArgies. Otherwise a date counts only if it is not a holiday and the
        /// schedule Contains it.
        /// </summary>
        private static bool _canDateBeCountedAsAdeiaForStatheroOrario(EidosAdeiasDto eidosAdeias, DateTime currDate, OrarioDetailDto orarioErg, bool einaiArgia)
        {
            bool einaiSk = currDate.DayOfWeek == DayOfWeek.Saturday ||
                currDate.DayOfWeek == DayOfWeek.Sunday;

            if (eidosAdeias.MetranePantaSKKaiArgies && (einaiSk || einaiArgia))
            {
                return true;
            }

            else if (orarioErg != null && einaiArgia == false && orarioErg.Contains(currDate))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Variable rule: a given shift decides alone, counting the date when it falls within the
        /// shift's dates. Without a shift, a missing operating mode throws.
        /// </summary>
        private static bool _canDateBeCountedAsAdeiaForMetavallomenoOrario(EidosAdeiasDto eidosAdeias, DateTime currDate, OrarioDetailDto orarioErg,
            ErgazomenosVardiaDto vardiaErg, bool einaiArgia, bool exeiVardiaMesaStinEvdomada)
        {
            if (vardiaErg != null)
            {
                if (vardiaErg.Apo.Date <= currDate.Date &&
                   currDate.Date <= vardiaErg.Eos.Date)
                {
                    return true;
                }
                return false;
            }
            if (!orarioErg.TroposLeitourgiasMetavallomenouGiaAdeies.HasValue)
            {
                throw new Exception("TroposLeitourgiasMetavallomenouGiaAdeies should not be null");
            }
            // With no shift, five-day (Penthimero) mode treats the standard daily schedule as a fixed one.
            if (orarioErg.TroposLeitourgiasMetavallomenouGiaAdeies.Value == TroposLeitourgiasMetavallomenouOrariouGiaAdeies.Penthimero)
            {
                OrarioDetailDto typikoOrarioKathimerines = OrarioExtensions.GetTypikoOrarioKathimerines();

                return _canDateBeCountedAsAdeiaForStatheroOrario(eidosAdeias, currDate, typikoOrarioKathimerines, einaiArgia);
            }

            // Variable schedules without a shift in any mode other than five-day never count the
            // date.
            return false;
        }

        /// <summary>
        /// Schedule-free working-day test: weekends and holidays of type Argia are excluded, and
        /// every other date counts.
        /// </summary>
        public static bool CanDateInAitisiBeCountedAsKathariMera(DateTime currDate, IList<ArgiaDto> argies)
        {
            if (currDate.DayOfWeek == DayOfWeek.Sunday || currDate.DayOfWeek == DayOfWeek.Saturday)
            {
                return false;
            }
            bool einaiArgia = argies.Any(x => x.Imerominia == currDate.Date && x.TyposArgias == TyposArgias.Argia);
            if (einaiArgia)
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Φτιαγμένο για Αίτηση Άδειας !!! ,
        /// !one.Anaklisi (αν χρησιμοποιηθεί 
        /// να ληφθεί υπόψη)
        /// </summary>
        public static bool DoDiastimataAdeiasDatesOverlap(IDiastimaAdeias one, IDiastimaAdeias other)
        {
            // Bounds come through GetApo/GetEos, so full-day intervals compare as dates and short
            // ones as timestamps.
            DateTime oneApo = one.GetApo();
            DateTime oneEos = one.GetEos();

            DateTime otherApo = other.GetApo();
            DateTime otherEos = other.GetEos();


            DateTime earlier;
            DateTime? later;
            DateTime later2;
            // The interval that starts first gives earlier and its end (later); later2 is the
            // other interval's start.
            if (oneApo <= otherApo)
            {
                earlier = oneApo;
                later = oneEos;

                later2 = otherApo;
            }
            else
            {
                earlier = otherApo;
                later = otherEos;

                later2 = oneApo;
            }

            // Equal starts always overlap. Otherwise the later start must fall on or before the
            // first interval's end, so touching counts. For example, 1–3 May and 3–5 May overlap,
            // as do 09:00–10:00 and 10:00–11:00.
            if (later2 != earlier)
            {
                if (later.HasValue && later2 <= later.Value)
                    return true;
                else
                    return false;
            }
            return true;
        }
    }
}
