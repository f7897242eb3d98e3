/*
 * Base for Blazor list pages over items of type T. Derived pages get an injected JS runtime, a
 * toaster and a cascaded dialog factory, hold a reference to the list viewer, two menu collections
 * and the selected items, and open the create modal through OpenCreateModal.
 */
using System.Linq.Expressions;
using System.Web;
using FenraRo.Core;
using FenraRo.Core.Models;
using FenraRo.Core.Statics;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages;

public abstract class BaseEntityComponentList<T> : ComponentBase
{
    [Inject]
    public IJSRuntime JSRuntime { get; set; }

    [Inject]
    public IToaster ToasterSrv { get; set; }

    [CascadingParameter]
    public DialogFactory Dialogs { get; set; }

    public EgListViewer<T> ListViewer { get; set; }
    public bool IsCreateModalOpen { get; set; }
    public long? SelectedItemId { get; set; }
    public ICollection<MenuItem> LeitourgiesMenu = new List<MenuItem>();
    public ICollection<MenuItem> EktyposeisMenu = new List<MenuItem>();
    public IEnumerable<T> SelectedItems = new List<T>();

    public async Task OpenCreateModal(bool value)
    {
        // Id zero is set before opening, so the modal gets no existing item's id. StateHasChanged
        // then re-renders the page so the opened modal shows.
        SelectedItemId = 0;
        IsCreateModalOpen = true;
        StateHasChanged();
    }
}
