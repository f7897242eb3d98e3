using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// The filters form of the employee lists and reports, built empty, from a subset request or from
/// the organisation chart filters.
/// </summary>
public class ErgazomenosFormRequest : AbstractFiltersFormRequest
{
    public List<int> OrganogrammaIds { get; set; }
    public List<int> MonadesIds { get; set; }
    public bool MeYpagomenesMonades { get; set; }
    public List<int> TheseisIds { get; set; }
    public List<int> ErgazomenoiIds { get; set; }

    public ErgazomenosFormRequest()
    {
    }

    public ErgazomenosFormRequest(SubsetRequest subsetRequest) : base(subsetRequest)
    {
    }

    /// <summary>
    /// Takes the chart, units, positions and employees selected in the organisation chart filters.
    /// </summary>
    public ErgazomenosFormRequest(OrganogrammaFiltersDto organogrammaFiltersDto)
    {
        if (organogrammaFiltersDto == null)
            return;

        OrganogrammaIds = organogrammaFiltersDto.OrganogrammaIds;
        MonadesIds = organogrammaFiltersDto.MonadesIds;
        MeYpagomenesMonades = organogrammaFiltersDto.MeYpagomenesMonades;
        TheseisIds = organogrammaFiltersDto.TheseisIds;
        ErgazomenoiIds = organogrammaFiltersDto.ErgazomenoiIds;
    }
}
