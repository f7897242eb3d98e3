/*
 * Criteria for an ACCOUNTS_BALANCE query that add a level range, StartEpipedo to EndEpipedo, and a
 * StartDate. The override of the period hook recomputes EndDate and StartDate together whenever
 * Year or Month is set. Both dates therefore track the period and replace any value a caller
 * assigned by hand.
 */
using FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics;
using System;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Criteria
{
    public class IsozygioGenikouKatholikouCriteria : StatisticsCriteria<ACCOUNTS_BALANCE>
    {
        private DateTime? m_startDate;
        /// <summary>
        /// Both level bounds start at 3; being nullable, either can be cleared by a caller.
        /// </summary>
        private int? m_startEpipedo = 3;
        private int? m_EndEpipedo = 3;

        public IsozygioGenikouKatholikouCriteria(int year, int month)
            : base(year, month)
        { }

        public int? StartEpipedo
        {
            get
            { return m_startEpipedo; }
            set { m_startEpipedo = value; }
        }

        public int? EndEpipedo
        {
            get
            { return m_EndEpipedo; }
            set { m_EndEpipedo = value; }
        }

        public DateTime? StartDate
        {
            get { return m_startDate; }
            set { m_startDate = value; }
        }

        /// <summary>
        /// The base constructor also calls this, and field initializers have already run by then.
        /// For example, Year 2017 with Month 5 gives EndDate 31 May 2017, and Month 0 gives 31
        /// December 2017.
        /// </summary>
        protected override void onMonthChanged()
        {
            base.onMonthChanged();
            if (Month > 0)
            {
                EndDate = DateTime.Parse(string.Format("{1}/{0}/{2}", DateTime.DaysInMonth(Year, Month), Month, Year), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                EndDate = DateTime.Parse(string.Format("12/31/{0}", Year), System.Globalization.CultureInfo.InvariantCulture);
            }

            // The first day of EndDate's month, or 1 January for a whole-year query (month 0 or less).
            StartDate = new DateTime(EndDate.Value.Year, Month > 0 ? EndDate.Value.Month : 1, 1);
        }
    }
}
