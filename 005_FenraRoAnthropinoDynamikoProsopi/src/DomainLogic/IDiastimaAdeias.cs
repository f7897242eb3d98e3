/*
 * Defines a leave interval by its start Apo, its length Diarkeia and two flags. A default
 * GetDescription turns it into one line of text. Oligoori switches the reading of Diarkeia from
 * days to minutes and chooses between a time-range format and a date-range format.
 */
using System;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <inheritdoc cref="Entity"/>
    public interface IDiastimaAdeias
    {
        ///<inheritdoc cref="DiastimaAdeias.AitisiAdeiasId"/>
        int AitisiAdeiasId { get; set; }

        ///<inheritdoc cref="DiastimaAdeias.EidosAdeiasId"/>
        int EidosAdeiasId { get; set; }

        ///<inheritdoc cref="DiastimaAdeias.KatharesImeres"/>
        decimal KatharesImeres { get; set; }

        ///<inheritdoc cref="DiastimaAdeias.Apo"/>
        DateTime Apo { get; set; }

        ///<inheritdoc cref="DiastimaAdeias.Diarkeia"/>
        short Diarkeia { get; set; }

        ///<inheritdoc cref="DiastimaAdeias.Oligoori"/>
        bool Oligoori { get; set; }

        ///<inheritdoc cref="DiastimaAdeias.Anaklisi"/>
        bool Anaklisi { get; set; }


        /// <inheritdoc cref="DiastimaAdeias.GetDescription(string?)"/>
        public string GetDescription(string? eidosAdeiasPerigrafi = null)
        {
            var builder = new StringBuilder();

            // With Anaklisi set, the fixed prefix comes first, then the optional type description,
            // which is skipped when it is blank.
            if (Anaklisi == true)
            {
                builder.Append($"Ανάκληση ");
            }

            if (string.IsNullOrWhiteSpace(eidosAdeiasPerigrafi) == false)
            {
                builder.Append($"{eidosAdeiasPerigrafi} ");
            }

            DateTime eos;

            if (Oligoori == true)
            {
                // For the short form Diarkeia counts minutes. For example, Apo at 09:00 with
                // Diarkeia 90 gives eos 10:30, and the line shows the date and then "09:00 -
                // 10:30".
                eos = Apo.AddMinutes(Diarkeia);
                builder.Append($"Ολιγόωρη {Apo.ToString("dd/MM/yyyy")}");
                builder.Append($" {Apo.ToString("HH:mm")} - {eos.ToString("HH:mm")}");

                // The hours are reported as 0 when start and end share the same hour and minute,
                // which happens for Diarkeia 0. For 09:00 to 10:30 TotalHours gives 1.5, which is
                // shown as "(1.5 Ώρες)". Only an exact 1 takes the singular word.
                var duration = (Apo.Hour != eos.Hour || Apo.Minute != eos.Minute) ? eos.Subtract(Apo).TotalHours : 0;
                var hourString = duration == 1 ? "Ώρα" : "Ώρες";

                builder.Append($" ({duration} {hourString})");
            }
            else
            {
                // For the day form Diarkeia counts days added to Apo, so Apo on day 1 with
                // Diarkeia 4 shows day 1 to day 5. Diarkeia 0 shows the single date.
                if (Diarkeia != 0)
                {
                    builder.Append($"{Apo.ToString("dd/MM/yyyy")} - {Apo.AddDays(Diarkeia).ToString("dd/MM/yyyy")}");
                }
                else
                {
                    builder.Append($"{Apo.ToString("dd/MM/yyyy")}");
                }

                var dayString = KatharesImeres == 1 ? "Ημέρα" : "Ημέρες";
                // The day count comes from KatharesImeres, not from Diarkeia, and is formatted
                // with up to three decimals, so 2.5 shows "2.5". Only exactly 1 takes the singular
                // word.
                builder.Append($" ({KatharesImeres.ToString("0.###")} {dayString})");
            }

            return builder.ToString();
        }
    }
}
