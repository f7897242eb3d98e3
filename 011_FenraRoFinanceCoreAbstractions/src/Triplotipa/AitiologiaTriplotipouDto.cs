/*
 * Same shape as AforaTriplotipouDto: an Int32 Id and a String Perigrafi.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class AitiologiaTriplotipouDto
    {
        public Int32 Id { get; set; }
        public String Perigrafi { get; set; }
    }
}
