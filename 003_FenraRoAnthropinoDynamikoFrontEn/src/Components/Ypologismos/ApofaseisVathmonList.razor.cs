/*
 * A Blazor grid of VathmosApofasiDto records, loaded through YpologismosHttpService and limited to
 * either one ErgazomenosId or one YpologismosProsopikouId. OnInitialized checks the parameters and
 * seeds the initial sort and filter that BaseList turns into SubsetRequest, which LoadSubset
 * sends. The action menu opens an upload modal, and a finished upload closes it and reloads the
 * grid. DeleteApofasiVathmou removes the record whose id is in IdToDelete, notifies the parent,
 * clears the id and reloads.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Authorize]
[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
public partial class ApofaseisVathmonList : BaseList<VathmosApofasiDto>
{
    [Parameter] public int? ErgazomenosId { get; set; }
    [Parameter] public int? YpologismosProsopikouId { get; set; }
    [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }
    [Parameter] public EventCallback OnApofasiCreatedUpdatedOrDeleted { get; set; }
    [Parameter] public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }

    [Inject] private YpologismosHttpService _ypologismosHttpService { get; set; }

    public List<Pair<int, string>> LogoiApoktisis { get; set; }

    public bool IsUploadApofasiModalOpen { get; set; } = false;

    public VathmosApofasiDto SelectedForEdit { get; set; }

    public int? IdToDelete { get; set; }


    /// <summary>
    /// Recomputed on every read. It is null when Eggrafa is null, and otherwise keeps only
    /// documents whose DmsDomainType equals the ApofasiVathmou name.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaApofaseonVathmou
        => Eggrafa?.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.ApofasiVathmou.Name).ToList();

    /// <summary>
    /// A new menu list is built on each access.
    /// </summary>
    private List<ActionMenuItem> Actions => new()
    {
        new ActionMenuItem
        {
            Section = "Ενέργειες",
            SubSectionList = new List<ActionMenuItem>
            {
                new ActionMenuItem
                {
                    Section = "Ανέβασμα Αρχείου Απόφασης",
                    OnItemClicked = o => OnUploadApofasiFileClicked()
                }
            }
        }
    };


    protected override void OnInitialized()
    {
        // Exactly one scope must be given, so having neither or both of the two ids throws before
        // any filter is added.
        if (ErgazomenosId is null && YpologismosProsopikouId is null) throw new Exception("One of Parameters ErgazomenosId, YpologismosProsopikouId must have value");
        if (ErgazomenosId is not null && YpologismosProsopikouId is not null) throw new Exception("Only one of Parameters ErgazomenosId, YpologismosProsopikouId must have value");

        LogoiApoktisis = EnumHelper.GetDescriptionsList<LogosApoktisisKlimakiouVathmou>();

        // Sorts by ImerominiaIschyos, with the flag set to true.
        InitialSorts = new List<PropertySort> { new("ImerominiaIschyos", true) };

        // The employee scope filters on ErgazomenosId, while the calculation scope below filters
        // on the property name YpologismosCreatedId.
        if (ErgazomenosId is not null)
            InitialFilters.Add(new PropertyFilter(nameof(ErgazomenosId), ErgazomenosId.Value.ToString()));

        if (YpologismosProsopikouId is not null)
            InitialFilters.Add(new PropertyFilter("YpologismosCreatedId", YpologismosProsopikouId.Value.ToString()));
    }


    public override async Task LoadSubset()
    {
        Subset = await _ypologismosHttpService.GetApofaseisVathmonSubset(SubsetRequest);
    }


    private void OnUploadApofasiFileClicked()
    {
        IsUploadApofasiModalOpen = true;
    }

    private void OnFileUploaded()
    {
        IsUploadApofasiModalOpen = false;
        ReloadGridData();
    }


    public async Task DeleteApofasiVathmou()
    {
        if (IdToDelete is not null)
        {
            await _ypologismosHttpService.DeleteVathmosApofasi(IdToDelete.Value);

            // Invoked only when the parent bound a handler.
            if (OnApofasiCreatedUpdatedOrDeleted.HasDelegate)
                await OnApofasiCreatedUpdatedOrDeleted.InvokeAsync();
        }

        // Cleared and followed by a reload even when IdToDelete was already null.
        IdToDelete = null;

        ReloadGridData();
    }
}
