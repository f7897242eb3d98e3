/*
 * A Blazor page at /Moriodotiseis, open only to authorised users, that shows MoriodotisiListDto
 * rows through BaseList. It loads each page of rows from MoriodotiseisHttpService using the
 * current SubsetRequest. It deletes the row whose id is stored in IdToDelete and then reloads the
 * grid. It turns a pair of optional dates into a range filter on ImerominiaYpologismou, and maps
 * each calculation status to an icon and a colour.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Moriodotiseis;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Moriodotiseis")]
public partial class MoriodotiseisList : BaseList<MoriodotisiListDto>
{
    [Inject]
    private MoriodotiseisHttpService _moriodotiseisHttpService { get; set; } = default!;

    /// <summary>
    /// Set before DeleteMoriodotisi runs; that method does nothing while this is null.
    /// </summary>
    public int? IdToDelete { get; set; }

    public List<Pair<int, string>>? Katastaseis { get; set; }

    public DateTime? ApoImerominiaYpologismou { get; set; }
    public DateTime? EosImerominiaYpologismou { get; set; }


    protected override void OnInitialized()
    {
        // Filled once from the KatastasiYpologismou enum as int/string pairs.
        Katastaseis = EnumHelper.GetDescriptionsList<KatastasiYpologismou>();

        // Sets the grid's starting sort to the ImerominiaYpologismou property.
        InitialSorts = new()
        {
            new PropertySort("ImerominiaYpologismou", true),
        };
    }

    public override async Task LoadSubset()
    {
        // Replaces Subset with the service's result for the current SubsetRequest.
        Subset = await _moriodotiseisHttpService.GetSubsetMoriodotiseis(SubsetRequest);
    }

    private async Task DeleteMoriodotisi()
    {
        if (IdToDelete is not null)
        {
            await _moriodotiseisHttpService.Delete(IdToDelete.Value);
            // Cleared before the reload, so a repeated call does nothing until a new id is set.
            IdToDelete = null;
            ReloadGridData();
        }
    }

    public async Task SetImerominiaFilter(DateTime? apoImerominiaYpologismou, DateTime? eosImerominiaYpologismou)
    {
        // Builds "[from,to]" with each side optional. With only a start date the filter is
        // "[yyyy-MM-dd,]", and with neither date it is "[,]".
        var filterValue = "[";
        if (apoImerominiaYpologismou.HasValue)
        {
            filterValue += apoImerominiaYpologismou.Value.ToString("yyyy-MM-dd");
        }
        filterValue += ",";
        if (eosImerominiaYpologismou.HasValue)
        {
            filterValue += eosImerominiaYpologismou.Value.ToString("yyyy-MM-dd");
        }
        filterValue += "]";
        await OnFilterChanged(new PropertyFilter("ImerominiaYpologismou", filterValue));
    }

    private string KatastasiYpologismouToIcon(KatastasiYpologismou katastasiYpologismou)
    {
        // Any value without its own case falls back to the question-circle icon.
        return katastasiYpologismou switch
        {
            KatastasiYpologismou.Created => "fas fa-plus-circle",
            KatastasiYpologismou.InProgress => "fas fa-clock",
            KatastasiYpologismou.Completed => "fas fa-check-circle",
            KatastasiYpologismou.Cancelled => "fas fa-times-circle",
            KatastasiYpologismou.ReadOnly => "fas fa-lock",
            _ => "fas fa-question-circle",
        };
    }

    public string KatastasiYpologismouToColor(KatastasiYpologismou? katastasiYpologismou)
    {
        // ReadOnly and null have no case here, so both give "secondary".
        return katastasiYpologismou switch
        {
            KatastasiYpologismou.Created => "primary",
            KatastasiYpologismou.InProgress => "info",
            KatastasiYpologismou.Completed => "success",
            KatastasiYpologismou.Cancelled => "danger",
            _ => "secondary",
        };
    }
}
