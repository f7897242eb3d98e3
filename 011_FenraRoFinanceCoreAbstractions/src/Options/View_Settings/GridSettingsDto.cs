/*
 * Holds a grid's default sort, its column settings and its active filter names as public fields
 * with no initializers, so each one is null until assigned.
 */
using FenraRo.Finance.Core.Abstractions.Subset;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Options.View_Settings
{
    public class GridSettingsDto
    {
        public PropertySort DefaultSort;
        public List<GridColumnSettingsDto> ColumnSettings;
        public List<string> ActiveFilterSettings;

    }
}
