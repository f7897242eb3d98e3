/*
 * Request carrying a whole TriplotipoDto, two lists of long ids, two bool flags and
 * NewHmeromhniaLixis. The date is non-nullable and is DateTime.MinValue when unset, while the
 * lists have no initializer and start null.
 */
using FenraRo.Core.Models.Http;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class CreateOrUpdateTriplotipoFromUiRequest : Request
    {
        public TriplotipoDto TriplotipoDto { get; set; }
        public IList<long> XrimatikoiKatalogoiIDs { get; set; }
        public IList<long> OikothenIds { get; set; }
        public bool UpdateArithimisiEggrafonKatalogou { get; set; }
        public bool UpdateLixiAllEggrafonKatalogon { get; set; }
        public DateTime NewHmeromhniaLixis { get; set; }
    }
}
