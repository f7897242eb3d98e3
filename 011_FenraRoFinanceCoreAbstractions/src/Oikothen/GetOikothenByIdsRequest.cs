/*
 * Carries long ids in a list that the constructor starts empty, so new instances never hold null.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class GetOikothenByIdsRequest
    {
        public GetOikothenByIdsRequest()
        {
            OikothenIds = new List<long>();
        }

        public IList<long> OikothenIds { get; set; }
    }
}
