/*
 * Four read-write properties; Eos is a nullable DateTime, so it may hold no date.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public interface IAnapiria
{
    string Perigrafi { get; set; }

    decimal PosostoAnapirias { get; set; }

    string ApofasiYgeionomikis { get; set; }

    DateTime? Eos { get; set; }
}
