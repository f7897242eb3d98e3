/*
 * Account DTO plus two Response wrappers: one holds a collection and the other a nullable single
 * entry, and both use lowercase property names.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions
{
    public class TrapezikoiLogariasmoiListResponse : FenraRo.Core.Models.Http.Response
    {
        public ICollection<TrapezikosLogariasmosDto> entries { get; set; }
    }

    public class TrapezikosLogariasmosDto
    {

        public int Id { get; set; }
        public string Arithmos { get; set; }
        public int TrapezaID { get; set; }
        public string Sxolia { get; set; }
        public bool? Energo { get; set; }
        public string IBAN { get; set; }

        public TrapezaDto Trapeza { get; set; }

        public string CombinedStoicheiaLogariasmou
        {
            get
            {
                // Builds "Perigrafi Arithmos (Sxolia)". With Perigrafi "B", Arithmos "123" and
                // Sxolia "x" it gives "B 123 (x)". A null Trapeza or a blank Sxolia drops that
                // part, leaving just "123".
                return (Trapeza != null ? Trapeza.Perigrafi + " " : "") + this.Arithmos + (string.IsNullOrWhiteSpace(this.Sxolia) ? "" : " (" + this.Sxolia + ")");
            }
        }

    }

    public class TrapezikosLogariasmosResponse : FenraRo.Core.Models.Http.Response
    {
        public TrapezikosLogariasmosDto? entry { get; set; }
    }
}
