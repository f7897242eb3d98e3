/*
 * Models a Monday-to-Sunday week, with static helpers that build lists of such weeks and test
 * weekdays against ImeresEvdomadas flags. GetEvdomades is where weeks are generated:
 * GetEvdomadaImeras and GetEvdomadesEtous call it with a range, and it numbers each week by its
 * Monday. A week instance enumerates its seven dates in order and exposes its bounds through
 * GetApo and GetEos.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class Evdomada : IEnumerable<DateTime>
    {
        public readonly byte Index;
        public readonly DateTime Deftera;
        public DateTime Triti => Deftera.AddDays(1).Date;
        public DateTime Tetarti => Deftera.AddDays(2).Date;
        public DateTime Pempti => Deftera.AddDays(3).Date;
        public DateTime Paraskevi => Deftera.AddDays(4).Date;
        public DateTime Savvato => Deftera.AddDays(5).Date;
        public DateTime Kyriaki => Deftera.AddDays(6).Date;
        /// <summary>
        /// Index and year are joined with no separator, so week 5 of 2024 gives "52024".
        /// </summary>
        public string Key => $"{Index}{Deftera.Year}";
        public string Perigrafi => $"Εβδομάδα {Index} ({Deftera.Year}), ({Deftera:dd/MM/yy} - {Deftera.AddDays(6):dd/MM/yy})";

        public Evdomada(byte index, DateTime deftera)
        {
            Index = index;
            Deftera = deftera;
        }
        /// <summary>
        /// Picks a random day from DateTime.MinValue, leaving 7 days of headroom so that moving
        /// forward to the requested weekday cannot pass DateTime.MaxValue.
        /// </summary>
        public static DateTime GetRandomDate(DayOfWeek weekDay)
        {
            int range = (DateTime.MaxValue - DateTime.MinValue).Days - 7;

            DateTime randomDeftera = DateTime.MinValue.Date.AddDays(new Random().Next(range));

            int daysAfter = GetDaysAfter(randomDeftera.DayOfWeek, weekDay);
            return randomDeftera.AddDays(daysAfter); //this will randomize... days, months, and years
        }
        /// <summary>
        /// Days forward from anchor to the next requested weekday, in the range 0–6: from Friday
        /// (5) to Monday (1) is 1 − 5 + 7 = 3.
        /// </summary>
        public static int GetDaysAfter(DayOfWeek anchor, DayOfWeek requested)
        {
            return (int)requested - (int)anchor + ((int)requested < (int)anchor ? 7 : 0);
        }

        public static ImeresEvdomadas GetImeresEvdomadas(DayOfWeek weekDay)
        {
            switch (weekDay) {
                case DayOfWeek.Monday:
                    return ImeresEvdomadas.Deftera;
                case DayOfWeek.Tuesday:
                    return ImeresEvdomadas.Triti;
                case DayOfWeek.Wednesday:
                    return ImeresEvdomadas.Tetarti;
                case DayOfWeek.Thursday:
                    return ImeresEvdomadas.Pempti;
                case DayOfWeek.Friday:
                    return ImeresEvdomadas.Paraskevi;
                case DayOfWeek.Saturday:
                    return ImeresEvdomadas.Savvato;
                case DayOfWeek.Sunday:
                    return ImeresEvdomadas.Kyriaki;
                // Values outside the seven DayOfWeek members throw.
                default:
                    throw new NotImplementedException(nameof(DayOfWeek));
            }
        }

        /// <summary>
        /// Expands the flags value to its DayOfWeek members in Sunday-first enum order. None gives
        /// an empty sequence.
        /// </summary>
        public static IEnumerable<DayOfWeek> GetWeekDays(ImeresEvdomadas imeresEvdomadas)
        {
            if (imeresEvdomadas == ImeresEvdomadas.None) {
                return Enumerable.Empty<DayOfWeek>();
            }
            List<DayOfWeek> result = new List<DayOfWeek>();
            var enumNames = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>();
            foreach (DayOfWeek item in enumNames) {
                if ((imeresEvdomadas & GetImeresEvdomadas(item)) != ImeresEvdomadas.None) {
                    result.Add(item);
                }
            }

            return result;
        }

        public static bool Contains(ImeresEvdomadas imeresEvdomadas, DateTime imera)
        {
            return (imeresEvdomadas & GetImeresEvdomadas(imera.DayOfWeek)) != ImeresEvdomadas.None;
        }
        public static bool Contains(ImeresEvdomadas imeresEvdomadas, DayOfWeek dayOfWeek)
        {
            return (imeresEvdomadas & GetImeresEvdomadas(dayOfWeek)) != ImeresEvdomadas.None;
        }

        public static Evdomada GetEvdomadaImeras(DateTime imera)
        {
            // A one-day range always yields one week, because the Monday found is on or before the
            // date, so First cannot fail.
            return GetEvdomades(imera, imera).First();
        }

        public static List<Evdomada> GetEvdomadesEtous(int etos)
        {
            // Weeks whose Monday is within the year, plus the week holding 1 January, which may
            // start in December of the previous year.
            return GetEvdomades(new DateTime(etos, 1, 1), new DateTime(etos, 12, 31));
        }

        // Calculation with no regard to locale
        // All other methods call this, so that logic is applied in one place
        public static List<Evdomada> GetEvdomades(DateTime apo, DateTime eos)
        {
            List<Evdomada> result = new List<Evdomada>();
            // Steps back to the Monday on or before apo.
            int daysAfter = GetDaysAfter(DayOfWeek.Monday, apo.DayOfWeek);
            DateTime deftera = apo.Date.AddDays(-daysAfter);
            // The first week number comes from that Monday's day of year. Apo Wed 1 Jan 2025 steps
            // back to Mon 30 Dec 2024, day 365, giving 1 + 364 / 7 = 53.
            byte evdomadaIndex = (byte)(1 + (deftera.DayOfYear - 1) / 7);

            // Every week whose Monday is on or before eos is included, even when eos falls
            // mid-week; if the Monday before apo is already after eos, the list is empty.
            while (deftera <= eos) {
                DateTime currentDeftera = deftera;
                DateTime currentKyriaki = deftera.AddDays(6);
                result.Add(new Evdomada(evdomadaIndex, currentDeftera));

                deftera = currentKyriaki.AddDays(1);
                // Numbering restarts at 1 when the next Monday falls in a later year, so week 53
                // above is followed by week 1 starting Mon 6 Jan 2025.
                if (deftera.Year > currentDeftera.Year) {
                    // Reset year, also assume evdomadaIndex = [1, 2, 3,...] corresponds to [1, 2, 3,...] UI ordering
                    evdomadaIndex = 1;
                }
                else {
                    evdomadaIndex++;
                }
            }
            return result;
        }

        public DateTime GetApo()
        {
            return Deftera.Date;
        }

        public DateTime GetEos()
        {
            return Kyriaki.Date;
        }

        public IEnumerator<DateTime> GetEnumerator()
        {
            // Deftera is yielded as stored, while the other six days have their time of day
            // removed.
            return new List<DateTime>() { Deftera, Triti, Tetarti, Pempti, Paraskevi, Savvato, Kyriaki }.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
