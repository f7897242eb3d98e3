/*
 * Extends the standard DescriptionAttribute with a separate Code string, so one member can carry
 * both a readable description and a code value.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class DescriptionWithCodeAttribute : DescriptionAttribute
    {
        public DescriptionWithCodeAttribute() : base() { }

        public DescriptionWithCodeAttribute(string description) : base(description) { }

        public DescriptionWithCodeAttribute(string description, string code) : base(description) {
            this.Code = code;
        }

        public string Code { get; set; }
    }
}
