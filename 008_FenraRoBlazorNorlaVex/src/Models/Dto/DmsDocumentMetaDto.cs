/*
 * A key and value metadata pair whose Equals compares only the keys, case-sensitively. Values are
 * ignored, and a null argument is never equal.
 */
using FenraRo.Dms.Core.Interfaces;
using System;

namespace FenraRo.Blazor.NorlaVex.Models.Dto
{
    public class DmsDocumentMetaDto : IDocumentMeta, IEquatable<IDocumentMeta>
    {
        public String Key { get; set; } = null!;
        public Object Value { get; set; } = null!;

        public bool Equals(IDocumentMeta? other)
        {
            return other != null && Key == other.Key;
        }
    }
}
