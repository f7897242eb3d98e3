/*
 * Field attribute that attaches one Perigrafi string. The constructor sets it, and the property
 * can overwrite it later.
 */
using System;

namespace FenraRo.Finance.GenikhLogistikh.Core.Enums
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PerigrafiTropouEyresisKodikouGenLogAttribute : System.Attribute
    {
        /// <summary>
        /// The constructor always replaces this empty default, so passing null leaves Perigrafi
        /// null.
        /// </summary>
        private string _perigrafi = string.Empty;

        public PerigrafiTropouEyresisKodikouGenLogAttribute(string perigrafi)
        {
            _perigrafi = perigrafi;
        }
        public string Perigrafi
        {
            get
            {
                return _perigrafi;
            }
            set
            {
                _perigrafi = value;
            }
        }
    }
}
