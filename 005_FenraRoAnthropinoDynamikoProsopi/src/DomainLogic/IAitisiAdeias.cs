/*
 * Defines a request contract that is generic over its interval type D and its approval type E. It
 * supplies a default GetDescription that builds the summary only from the intervals. Status,
 * protocol numbers and approvals are not used in that summary.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <inheritdoc cref="Entity"/> 
    public interface IAitisiAdeias<D, E> where D : IDiastimaAdeias where E : IAitisiAdeiasEgkrisi
    {
        /// <inheritdoc cref="Entity"/> 
        int Id { get; set; }

        ///<inheritdoc cref="AitisiAdeias.ErgazomenosId"/>
        int ErgazomenosId { get; set; }

        ///<inheritdoc cref="AitisiAdeias.KatastasiAitisis"/>
        KatastasiAitisis KatastasiAitisis { get; set; }

        ///<inheritdoc cref="AitisiAdeias.ProtokolloAitisisArithmos"/>
        string? ProtokolloAitisisArithmos { get; set; }

        ///<inheritdoc cref="AitisiAdeias.ProtokolloApofasisArithmos"/>
        string? ProtokolloApofasisArithmos { get; set; }

        ///<inheritdoc cref="AitisiAdeias.ApofasiArithmos"/>
        string? ApofasiArithmos { get; set; }

        ///<inheritdoc cref="AitisiAdeias.DiastimataAdeias"/>
        public List<D>? DiastimataAdeias { get; set; }

        ///<inheritdoc cref="AitisiAdeias.AitisiAdeiasEgkriseis"/>
        List<E>? EgkriseisAitisisAdeias { get; set; }

        /// <inheritdoc cref="AitisiAdeias.GetDescription"/>
        public string GetDescription()
        {
            // Each interval is described with a null type description, so no type label appears in
            // its text. A null DiastimataAdeias leaves this sequence null rather than empty.
            var diastimataAdeias = DiastimataAdeias?.Select(d => d.GetDescription(null));

            // A null or empty interval list yields an empty string. Two intervals that describe
            // themselves as A and B give "A, B".
            return string.Join(", ", diastimataAdeias ?? Enumerable.Empty<string>());
        }
    }
}
