/*
 * Pay totals for one employment category, shaped for XmlSerializer.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    public interface IErgasiakiSxesiData
    {

        decimal BASIC_SALARY { get; set; }
        decimal XRONOEPIDOMA { get; set; }
        decimal SYNOLO_EPIDOMATON { get; set; }
        decimal OVERTIME { get; set; }
        decimal APOZHM_SYLLOG { get; set; }
        decimal ERGOD_EISFORES { get; set; }
        /// <summary>
        /// The head count is a string, unlike the decimal amounts.
        /// </summary>
        string EMPLOYEE_COUNT { get; set; }

        /// <summary>
        /// XmlIgnore keeps the category out of serialized output; it has only a getter, so each
        /// implementation supplies it.
        /// </summary>
        [XmlIgnore]
        ErgasiakiSxesi ErgasiakiSxesi { get; }
    }
}
