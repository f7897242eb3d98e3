/*
 * Base criteria for a statistics query: Year and Month, an optional KAID, KAGuid and TestMode, and
 * an EndDate. EndDate is the last day of the chosen month, or 31 December when Month is 0 or less.
 * Setting Year or Month re-runs the virtual onMonthChanged, which subclasses extend to keep more
 * dates in step. ValidateCriteria is an empty hook that subclasses override.
 */
using System;
namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Criteria
{
    public class StatisticsCriteria
    {
        protected int m_Month;
        protected int m_year;
        private long? m_KAID;
        private Guid m_KAGUID;
        private DateTime? m_endDate;
        public StatisticsCriteria(int year, int month)
        {
            m_year = year;
            m_Month = month;
            // This is a virtual call, so an override runs here, before the derived constructor
            // body.
            onMonthChanged();
        }
        public int Month
        {
            get { return m_Month; }
            set
            {
                m_Month = value;
                onMonthChanged();
            }
        }

        public int Year
        {
            get { return m_year; }
            set
            {
                m_year = value;
                onMonthChanged();
            }
        }

        protected virtual void onMonthChanged()
        {
            if (Month > 0)
            {
                // Builds month/day/year text for the invariant culture: Year 2016 with Month 2
                // gives "2/29/2016". A Month above 12 makes DaysInMonth throw.
                EndDate = DateTime.Parse(string.Format("{1}/{0}/{2}", DateTime.DaysInMonth(Year, Month), Month, Year), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                EndDate = DateTime.Parse(string.Format("12/31/{0}", Year), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public long? KAID
        {
            get { return m_KAID; }
            set { m_KAID = value; }
        }

        public Guid KAGuid
        {
            get { return m_KAGUID; }
            set { m_KAGUID = value; }
        }

        public DateTime? EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        public bool TestMode { get; set; }

        public virtual void ValidateCriteria()
        { }

    }

    public class StatisticsCriteria<T> : StatisticsCriteria
    {
        /// <summary>
        /// This runs onMonthChanged a second time; the outcome matches the first run because it
        /// depends only on Year and Month.
        /// </summary>
        public StatisticsCriteria(int year, int month)
            : base(year, month)
        { onMonthChanged(); }
    }
}
