/*
 * Carries a set of optional filter criteria on top of AbstractFiltersFormRequest: id lists for
 * organogrammata, employees, units and positions, the MeYpagomenesMonades flag, the text values
 * Kodikos, Perigrafi, Pososto and ApofasiYgieonomikis, a numeric KatastasiErgazomenou, a nullable
 * contract flag, and three Apo/Eos date pairs. Every property except MeYpagomenesMonades is
 * nullable, so each criterion can be left unset. Pososto is held as a string, not a number. The
 * class has no logic of its own, and each property takes its documentation from the matching
 * DataModel member through inheritdoc.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// The date criteria come in three Apo/Eos pairs: ApoImerominiaApofasis/EosImerominiaApofasis,
    /// ApoImerominiaEos/EosImerominiaEos and ApoImerominiaKatathesis/EosImerominiaKatathesis.
    /// Nothing here checks that the lower bound comes before the upper one, and either half of a
    /// pair may be set alone.
    /// </summary>
    public class AnapiriesErgazomenonFormRequest : AbstractFiltersFormRequest
    {
        ///<inheritdoc cref="DataModel.OrganogrammaFormRequest.Organogrammata"/>
        public List<int>? OrganogrammaIds { get; set; }

        ///<inheritdoc cref="DataModel.OrganogrammaFormRequest.Ergazomenoi"/>
        public List<int>? ErgazomenoiIds { get; set; }

        ///<inheritdoc cref="DataModel.OrganogrammaFormRequest.Monades"/>
        public List<int>? MonadesIds { get; set; }

        ///<inheritdoc cref="DataModel.OrganogrammaFormRequest.Theseis"/>
        public List<int>? TheseisIds { get; set; }

        ///<inheritdoc cref="DataModel.OrganogrammaFormRequest.MeYpagomenesMonades"/>
        public bool MeYpagomenesMonades { get; set; }


        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.Kodikos"/>
        public string? Kodikos { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.KatastasiErgazomenou"/>
        public int? KatastasiErgazomenou { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.EidosSymvasisStinEnergiSymvasi"/>
        public bool? EidosSymvasisStinEnergiSymvasi { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.Perigrafi"/>
        public string? Perigrafi { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.Pososto"/>
        public string? Pososto { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.ApofasiYgieonomikis"/>
        public string? ApofasiYgieonomikis { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.ApoImerominiaApofasis"/>
        public DateTime? ApoImerominiaApofasis { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.EosImerominiaApofasis"/>
        public DateTime? EosImerominiaApofasis { get; set; }


        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.ApoImerominiaEos"/>
        public DateTime? ApoImerominiaEos { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.EosImerominiaEos"/>
        public DateTime? EosImerominiaEos { get; set; }


        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.ApoImerominiaKatathesis"/>
        public DateTime? ApoImerominiaKatathesis { get; set; }

        ///<inheritdoc cref="DataModel.AnapiriesErgazomenonFormRequest.EosImerominiaKatathesis"/>
        public DateTime? EosImerominiaKatathesis { get; set; }
    }
}
