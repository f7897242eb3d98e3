/*
 * Declares four filter criteria for this list and returns them, in a fixed order, as a new list on
 * each GetFilters call. The two issue-date bounds have matching Name and SqlParameterName, while
 * EtosId and IsFirstDbRetrieve are hidden from the UI.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.FilterCriteria;

public class KleisimoTameiouFilters : BaseListOfFilters, IListOfFilters
{
    public FilterCriteriaDto HmerominiaEkdosisApo = new() { Name = "HmerominiaEkdosisApo", Label = "Ημ/νία Έκδοσης Από", SqlParameterName = "HmerominiaEkdosisApo", Type = "DateTime" };
    public FilterCriteriaDto HmerominiaEkdosisEos = new() { Name = "HmerominiaEkdosisEos", Label = "Ημ/νία Έκδοσης Έως", SqlParameterName = "HmerominiaEkdosisEos", Type = "DateTime" };
    /// <summary>
    /// Name and SqlParameterName differ here (IsFirstDbRetrieve against FirstDbRetrieve), as they
    /// do for EtosId.
    /// </summary>
    public FilterCriteriaDto IsFirstDbRetrieve = new() { Name = "IsFirstDbRetrieve", Label = "IsFirstDbRetrieve", IsHiddenFromUI = true, SqlParameterName = "FirstDbRetrieve", Type = "bool" };
    public FilterCriteriaDto EtosId = new() { Name = nameof(EtosId), Type = "int", SqlParameterName = "EtosXrisisID", IsHiddenFromUI = true };
    
    public override IList<FilterCriteriaDto> GetFilters()
    {
        // EtosId comes first, ahead of the flag and the date range.
        return new List<FilterCriteriaDto>
        {
            EtosId,
            IsFirstDbRetrieve,
            HmerominiaEkdosisApo,
            HmerominiaEkdosisEos,
        };
    }
}
