/*
 * Holds the input for the Oromisthia form as a list of ImeraOromisthiouDto rows, one per
 * DayOfWeek. Each row keeps a total minute count, which two view properties split into hours and
 * minutes.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class DedomenaFormasYpologismouOromisthionDto : DedomenaEidikisFormasYpologismouDto
    {
        public DedomenaFormasYpologismouOromisthionDto()
        {
                        EidikiFormaYpologismou = EidikiFormaYpologismou.Oromisthia;

        }
        public int? KlimakioId { get; set; }
        public List<ImeraOromisthiouDto> AnalisiOronErgasias { get; set; }
    }

    public class ImeraOromisthiouDto
    {
        public DayOfWeek Imera { get; set; }
        /// <summary>
        /// Creates a new el-GR CultureInfo on every read and returns the Greek day name for Imera.
        /// </summary>
        public string ImeraOnoma => new System.Globalization.CultureInfo("el-GR").DateTimeFormat.GetDayName(Imera);
        public int ImeresGiaYpologismo { get; set; }

        public decimal Oromisthio { get; set; }

        public int LeptaAnaImeraSimvasis { get; set; }
        
        public int LeptaErgasias { get; set; }
        /// <summary>
        /// Both views are derived from LeptaErgasias alone. Each setter rebuilds the total from the
        /// new part plus the current other part. For example, 135 minutes reads as 2 and 15, and
        /// then setting the hours to 3 gives 3*60 + 15 = 195.
        /// </summary>
        public int OresErgasiasView { get => LeptaErgasias / 60; set => LeptaErgasias = (value * 60) + LeptaErgasiasView; }
        public int LeptaErgasiasView { get => LeptaErgasias % 60; set => LeptaErgasias = (OresErgasiasView * 60) + value; }
    }
}
