/*
 * Converts payroll intervals between a single day count and years, months and days. It uses a
 * caller-supplied month length and twelve months per year, so a year is always 12 × month-length
 * days. The int splitters feed the interface overloads and ImerominiaSymplirosis, which splits a
 * signed day count and moves a date forward or back by it. ApoEosSeImeres works the other way,
 * turning two dates into such a day count. CalcSynoloImeron and GetDiastimaImeron rebuild the
 * count from its three parts.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public static class DiastimaMisthologiouExtensions
    {
        public const byte MinesEtous = 12;

        /// <summary>
        /// Whole years in the day count, by integer division by 12 × imeresMina; a month length of
        /// 0 gives 0 instead of dividing by zero. With imeresMina 25, 730 days gives 2.
        /// </summary>
        public static int TmimaEti(this int imeres, int imeresMina) {
            int meresEti = MinesEtous * imeresMina;
            if (meresEti == 0) {
                return 0;
            }
            return imeres / meresEti;
        }

        /// <summary>
        /// Months left after whole years: 730 % 300 = 130, then 130 / 25 = 5. A negative count is
        /// made positive for the remainder and the sign is put back, so -730 gives -5; zero gives
        /// 0.
        /// </summary>
        public static int TmimaMines(this int imeres, int imeresMina) {
            int meresEti = MinesEtous * imeresMina;
            if (meresEti == 0) {
                return 0;
            } else if (imeres > 0) {
                return imeres % meresEti / imeresMina;
            }
            return ((-1 * imeres) % meresEti * -1) / imeresMina;
        }

        /// <summary>
        /// Days left after years and months: 730 % 300 % 25 = 5, and a negative count gives the
        /// negated result.
        /// </summary>
        public static int TmimaImeres(this int imeres, int imeresMina) {
            int meresEti = MinesEtous * imeresMina;
            if (meresEti == 0 || imeresMina == 0) {
                return 0;
            }
            if (imeres > 0) {
                return imeres % meresEti % imeresMina;
            }
            return (-1 * imeres % meresEti % imeresMina) * -1;
        }

        /// <summary>
        /// Day count from apo to eos in the same notional calendar, borrowing like column
        /// subtraction, with eos shifted by a month or a year to carry each borrow. With month
        /// length 25, 15 Mar 2020 to 10 May 2021 gives days 25 + 10 − 15 = 20 (eos becomes 10 Apr
        /// 2021), months 1 and years 1, for a total of 300 + 25 + 20 = 345.
        /// </summary>
        public static int ApoEosSeImeres(this DateTime apo, DateTime eos, int imeresMina) {
            if (DateTime.Compare(apo, eos) > 0) {
                throw new ArgumentException("Η ημερομηνία Από δεν μπορεί να είναι μικρότερη του Έως");
            }
            int deltaMeres;
            if (apo.Day > eos.Day) {
                deltaMeres = imeresMina + eos.Day - apo.Day;
                eos = eos.AddMonths(-1);
            }
            else {
                deltaMeres = eos.Day - apo.Day;
                // A real day gap of at least one notional month rounds up to one more month and no
                // days: 1 Jan to 31 Jan with month length 25 gives 25.
                if (deltaMeres >= imeresMina) {
                    deltaMeres = 0;
                    eos = eos.AddMonths(1);
                }
            }

            int deltaMines;
            if (apo.Month > eos.Month) {
                deltaMines = MinesEtous + eos.Month - apo.Month;
                eos = eos.AddYears(-1);
            }
            else {
                deltaMines = eos.Month - apo.Month;
            }

            int deltaEti = eos.Year - apo.Year;

            return (MinesEtous * imeresMina * deltaEti) + (imeresMina * deltaMines) + deltaMeres;
        }

        /// <summary>
        /// Splits the interval's SynoloImeron, using its ImeresErgasias as the month length.
        /// </summary>
        public static int TmimaEti(this DataModel.IDiastimaMisthologiou diastima) {
            return DiastimaMisthologiouExtensions.TmimaEti(diastima.SynoloImeron, diastima.ImeresErgasias);
        }

        public static int TmimaMines(this DataModel.IDiastimaMisthologiou diastima) {
            return DiastimaMisthologiouExtensions.TmimaMines(diastima.SynoloImeron, diastima.ImeresErgasias);
        }

        public static int TmimaImeres(this DataModel.IDiastimaMisthologiou diastima) {
            return DiastimaMisthologiouExtensions.TmimaImeres(diastima.SynoloImeron, diastima.ImeresErgasias);
        }

        public static int ApoImeres(int imeres) => imeres;
        public static int ApoEti(int eti, int imeresErgasias) {
            int meresEti = MinesEtous * imeresErgasias;
            return ApoImeres(eti * meresEti);
        }

        public static int ApoMines(int mines, int imeresErgasias) => ApoImeres(mines * imeresErgasias);

        /// <summary>
        /// Each part passes through a byte cast, so in an unchecked context values outside 0–255
        /// wrap before they are scaled and summed.
        /// </summary>
        public static int CalcSynoloImeron(int eti, int mines, int imeres, int imeresErgasias) {
            int apoEti = ApoEti((byte)eti, imeresErgasias);
            int apoMines = ApoMines((byte)mines, imeresErgasias);
            int apoImeres = ApoImeres((byte)imeres);

            return apoEti + apoMines + apoImeres;
        }

        public static DiastimaImeronDto GetDiastimaImeron(int eti, int mines, int imeres, int imeresErgasias) {
            int synoloImeron = CalcSynoloImeron(eti, mines, imeres, imeresErgasias);

            return new DiastimaImeronDto(synoloImeron, imeresErgasias);
        }

        /// <summary>
        /// Moves apo by a signed day count. The count is split into years, months and days with
        /// imeresErgasias as the month length. Years and months are applied with AddYears and
        /// AddMonths, and the leftover days become an offset from the 1st of the resulting month. A
        /// count of 0 takes the backward path and returns apo's date at midnight.
        /// </summary>
        public static DateTime ImerominiaSymplirosis(DateTime apo, int deltaImeres, int imeresErgasias) {
            bool symplirosi = deltaImeres > 0;
            deltaImeres = Math.Abs(deltaImeres);
            int deltaEti = TmimaEti(deltaImeres, imeresErgasias);
            int deltaMines = TmimaMines(deltaImeres, imeresErgasias);
            int deltaImeres2 = TmimaImeres(deltaImeres, imeresErgasias);
            DateTime imeroMina, imeroMine;
            if (symplirosi) {
                DateTime imeroMoneToBeAdded = apo.AddYears(deltaEti).AddMonths(deltaMines);
                // Offset from the 1st of the target month. With month length 30, apo 10 Jan 2023 +
                // 40 splits into 1 month and 10 days, giving an offset of 10 + 9 = 19, and 1 Feb +
                // 19 = 20 Feb 2023.
                int daysToBeAdded = deltaImeres2 + apo.Day - 1;
                // When the offset passes the end of the target month, one more month is taken and
                // the notional month length is subtracted from the offset, which can go negative
                // and land before that month's 1st.
                if (DateTime.DaysInMonth(imeroMoneToBeAdded.Year, imeroMoneToBeAdded.Month) < daysToBeAdded) {
                    ++deltaMines;
                    deltaImeres2 = daysToBeAdded - imeresErgasias;
                }
                else {
                    deltaImeres2 += apo.Day - 1;
                }

                imeroMina = apo.AddYears(deltaEti).AddMonths(deltaMines);
                imeroMine = new DateTime(imeroMina.Year, imeroMina.Month, 1).AddDays(deltaImeres2);

                return imeroMine;
            }
            // Backward path: years and months come off first, and if that date's day cannot absorb
            // the leftover days, a further month is borrowed.
            DateTime imerominia = apo.AddYears(-1 * deltaEti).AddMonths(-1 * deltaMines);
            if (imerominia.Day <= deltaImeres2) {
                ++deltaMines;
                imeroMina = apo.AddYears(-1 * deltaEti).AddMonths(-1 * deltaMines);
                imeroMine = new DateTime(imeroMina.Year, imeroMina.Month, 1);
                int qdaysmonth = DateTime.DaysInMonth(imeroMine.Year, imeroMine.Month);
                // The borrow uses a fixed 30, not imeresErgasias. For apo 5 Mar 2023 − 10,
                // imerominia is 5 Mar, the borrow moves to February, and 30 + 5 − 10 = 25 gives 25
                // Feb 2023.
                int qaddeddays = 30 + imerominia.Day - deltaImeres2;
                if (qaddeddays <= qdaysmonth) {
                    imeroMine = new DateTime(imeroMine.Year, imeroMine.Month, qaddeddays);
                }
                else {
                    deltaImeres2 -= imerominia.Day;
                    // If the computed day does not fit the month, February lands on its last day
                    // (27 or 28 added to the 1st); other months count the offset down from 30.
                    if (imeroMine.Month == 2 && deltaImeres2 <= 2) {
                        if (qdaysmonth == 28) {
                            imeroMine = imeroMine.AddDays(27.0);
                        }
                        else {
                            imeroMine = imeroMine.AddDays(28.0);
                        }
                    }
                    else {
                        deltaImeres2 = 30 - deltaImeres2 - 1;
                        imeroMine = imeroMine.AddDays(deltaImeres2);
                    }
                }
                return imeroMine;
            }

            // No borrow: the leftover days are subtracted from apo's day within the target month.
            imeroMina = apo.AddYears(-1 * deltaEti).AddMonths(-1 * deltaMines);
            imeroMine = new DateTime(imeroMina.Year, imeroMina.Month, 1);
            int daysmonth = DateTime.DaysInMonth(imeroMine.Year, imeroMine.Month);
            if (imeroMine.Month == 2 && deltaImeres2 >= 28) {
                if (daysmonth == 28) {
                    imeroMine = imeroMine.AddDays(27.0);
                }
                else {
                    imeroMine = imeroMine.AddDays(28.0);
                }
            }
            else {
                deltaImeres2 = apo.Day - deltaImeres2 - 1;
                // AddMonths may have clamped the day while apo.Day keeps the original, so the
                // offset is capped at the month's last day. With month length 30, 31 Mar 2023 − 30
                // gives offset 30, capped to 27, so the result is 28 Feb 2023.
                if (deltaImeres2 >= daysmonth) {
                    deltaImeres2 = daysmonth - 1;
                }

                imeroMine = imeroMine.AddDays(deltaImeres2);
            }
            return imeroMine;
        }
    }
}
