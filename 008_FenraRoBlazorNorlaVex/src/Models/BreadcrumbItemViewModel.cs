/*
 * Holds one breadcrumb entry: a link, a display title, and flags marking it active or disabled.
 */
using System;

namespace FenraRo.Blazor.NorlaVex.Models
{
    public class BreadcrumbItemViewModel
    {
        public String? Link { get; set; }
        public String? Title { get; set; }
        public Boolean Active { get; set; }
        public Boolean Disabled { get; set; }
    }
}
