/*
 * Holds the visible filters as a public field, which is null until assigned.
 */
using FenraRo.Finance.Core.Abstractions.Subset;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Options.View_Settings
{
    public class ViewSetingsDto
    {
        public List<PropertyFilter> VisibleFilters;
    }
}
