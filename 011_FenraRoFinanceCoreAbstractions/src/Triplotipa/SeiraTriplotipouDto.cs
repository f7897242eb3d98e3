/*
 * Lookup row of an Int32 Id and a String Seira.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class SeiraTriplotipouDto
    {
        public Int32 Id { get; set; }
        public String Seira { get; set; }
    }
}
