/*
 * Lookup row of an Int32 Id and a String Perigrafi.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class AforaTriplotipouDto
    {
        public Int32 Id { get; set; }
        public String Perigrafi { get; set; }
    }
}
