/*
 * Extension helpers for shifts. OrarioVardiaDto weekday tests go through Evdomada. A weekly
 * pattern is expanded into concrete start/end periods inside a date window. Two weekly patterns
 * are compared by laying both over the same reference week. ErgazomenosVardiaDto values are
 * compared by their own Apo/Eos. In both Overlaps methods, a shift marked SynoloChronou never
 * counts as overlapping.
 */
using FenraRo.AnthropinoDynamiko.Utilities.Logic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public static class VardiaExtensions
    {
        /// <summary>
        /// Συγκρίνει την vardia με DateTime
        /// </summary>
        public static bool Contains(this OrarioVardiaDto vardia, DateTime imera)
        {
            // Both Contains overloads pass the check to Evdomada using the shift's ImeresEvdomadas
            // set.
            return Evdomada.Contains(vardia.ImeresEvdomadas, imera);
        }

        /// <summary>
        /// Συγκρίνει την vardia με DayOfWeek
        /// </summary>
        public static bool Contains(this OrarioVardiaDto vardia, DayOfWeek dayOfWeek)
        {
            return Evdomada.Contains(vardia.ImeresEvdomadas, dayOfWeek);
        }

        /// <summary>
        /// Ελέγχει αν δύο βάρδιες ωραρίου επικαλύπτονται μέσα σε μία εβδομάδα
        /// </summary>
        public static bool Overlaps(this OrarioVardiaDto one, OrarioVardiaDto other)
        {
            //Προϋποθέσεις
            if (other == null)
            {
                throw new ArgumentNullException();
            }

            // A SynoloChronou shift is treated as having no fixed placement, so it is never
            // reported as overlapping, whatever the other shift holds.
            if (one.SynoloChronou || other.SynoloChronou)
            {
                return false;
            }

            // Both shifts are expanded over the same eight-day window that starts at randomMonday.
            // A night shift that runs past Sunday is therefore still compared against the
            // following Monday.
            var another_monday = randomMonday;
            var another_sunday = another_monday.AddDays(7);

            var onePeriods = GetPeriods(one, another_monday, another_sunday);
            var otherPeriods = GetPeriods(other, another_monday, another_sunday);

            foreach (var onePeriod in onePeriods)
            {
                foreach (var otherPeriod in otherPeriods)
                {
                    // Every pair of periods is compared, and the first overlap found returns true.
                    if (DateHelper.DoPeriodsOverlap(onePeriod.Start, onePeriod.Eos, otherPeriod.Start, otherPeriod.Eos, true))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Επιστρέφει τις περιόδους (έναρξη, λήξη) της βάρδιας που επικαλύπτουν το διάστημα [apo, eos]
        /// </summary>
        /// <param name="apo">Inclusive</param>
        /// <param name="eos">Inclusive</param>
        /// <param name="startWeekDaysWithMonday">
        /// <para> True: SyxnotitaEvdomada=Kathimerina -> (Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday)</para>
        /// <para> False: SyxnotitaEvdomada=Kathimerina -> (Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday)
        /// </para>
        /// </param>
        public static List<(DateTime Start, DateTime Eos)> GetPeriods(OrarioVardiaDto vardia, DateTime apo, DateTime eos, bool startWeekDaysWithMonday = false)
        {
            var periods = new List<(DateTime Start, DateTime Eos)>();
            // GetPeriods starts from the weekdays in the shift's ImeresEvdomadas, in the order
            // that Evdomada returns them.
            var daysOfWeek = Evdomada.GetWeekDays(vardia.ImeresEvdomadas).ToList();

            // With startWeekDaysWithMonday set, a leading Sunday is moved to the end of the list
            // before the periods are built.
            if (startWeekDaysWithMonday)
            {
                var firstDayOfWeek = daysOfWeek.First();
                if (firstDayOfWeek == DayOfWeek.Sunday && startWeekDaysWithMonday)
                {
                    daysOfWeek.Remove(firstDayOfWeek);
                    daysOfWeek.Add(firstDayOfWeek);
                }
            }

            foreach (var dayOfWeek in daysOfWeek)
            {
                // Day offsets are measured from Monday and added to apo, so apo is taken as the
                // Monday of the first week. If apo is another day, every period is shifted by the
                // same amount.
                var daysAfterDuration = Evdomada.GetDaysAfter(DayOfWeek.Monday, dayOfWeek);

                var imerominiaEnarxis = apo.AddDays(daysAfterDuration);
                // The start is the day plus OraEnarxis, or midnight when OraEnarxis is null, and
                // the end adds Lepta. For example, a Tuesday shift with OraEnarxis 22:00 and Lepta
                // 480 runs from Tuesday 22:00 to Wednesday 06:00.
                var xronikoEpomenoStoixeio = imerominiaEnarxis.AddMinutes(vardia.OraEnarxis == null ? 0 : vardia.OraEnarxis.Value.TotalMinutes);
                var end = xronikoEpomenoStoixeio.AddMinutes(vardia.Lepta);

                // Occurrences repeat every seven days while they still overlap [apo, eos]. If the
                // first occurrence falls outside the window, that weekday adds nothing, and later
                // weeks are not checked.
                while (DateHelper.DoPeriodsOverlap(xronikoEpomenoStoixeio, end, apo, eos, true))
                {
                    periods.Add((xronikoEpomenoStoixeio, end));

                    xronikoEpomenoStoixeio = xronikoEpomenoStoixeio.AddDays(7);
                    end = end.AddDays(7);
                }
            }
            // Periods from different weekdays are merged and sorted by start time.
            return periods.OrderBy(x => x.Start).ToList();
        }

        /// <summary>
        /// Επιστρέφει τα εβδομαδιαία λεπτά της βάρδιας
        /// </summary>
        public static int LeptaEvdomadiaios(this OrarioVardiaDto vardiaOrariou)
        {
            var count = Evdomada.GetWeekDays(vardiaOrariou.ImeresEvdomadas).ToList().Count();

            // Weekly minutes are the per-day Lepta times the number of selected weekdays. For
            // example, 480 minutes on five days gives 2400.
            return vardiaOrariou.Lepta * count;
        }

        /// <summary>
        /// Ελέγχει αν δύο βάρδιες εργαζομένου επικαλύπτονται
        /// </summary>
        public static bool Overlaps(this ErgazomenosVardiaDto one, ErgazomenosVardiaDto other)
        {
            //Προϋποθέσεις
            if (other == null)
            {
                throw new ArgumentNullException();
            }

            if (one.SynoloChronou || other.SynoloChronou)
            {
                return false;
            }

            // Employee shifts compare their own Apo/Eos directly, with no weekly expansion.
            return DateHelper.DoPeriodsOverlap(one.Apo, one.Eos, other.Apo, other.Eos, true);
        }

        /// <summary>
        /// Computed once when the type is first used, so every pattern-overlap check uses the same
        /// reference week.
        /// </summary>
        private static readonly DateTime randomMonday = Evdomada.GetRandomDate(DayOfWeek.Monday);
    }
}
