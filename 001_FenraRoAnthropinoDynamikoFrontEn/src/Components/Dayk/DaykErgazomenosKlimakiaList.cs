/*
 * Shows the DaykErgazomenosMistKlimakioXronoepidomaDto rows for one DaykErgazomenosId in a paged,
 * sortable Telerik grid, with a modal editor and a delete confirmation dialog. LoadSubset fills
 * Subset through DaykHttpService, using the base class's SubsetRequest together with the sort and
 * filter added in OnInitialized. The grid and the header button appear only once Subset is
 * non-null. The nullable EditId and IdToDelete act as dialog state: a value opens the matching
 * dialog and null closes it. After a delete, a save, or a successful bulk update from the header
 * button, RefreshThroughState(null) reloads the rows.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.AspNetCore.SignalR.Client;
    using Microsoft.JSInterop;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;
    using Telerik.DataSource;
    using Telerik.DataSource.Extensions;
    using Telerik.FontIcons;
    using FenraRo.AnthropinoDynamiko.FrontEnd;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
    using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp;
    using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using FenraRo.AnthropinoDynamiko.Abstractions;
    using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
    using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
    using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
    using FenraRo.AnthropinoDynamiko.DataModel;
    using FenraRo.AnthropinoDynamiko.DomainLogic;
    using FenraRo.Core;
    using FluentValidation;
    using FluentValidation.Results;
    using Microsoft.AspNetCore.Components.Authorization;
    using Microsoft.AspNetCore.Components.Rendering;

    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(LayoutChooser))]
    public partial class DaykErgazomenosKlimakiaList : BaseList<DaykErgazomenosMistKlimakioXronoepidomaDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The integer passed to each builder call is a sequence number that Blazor's diffing uses
        /// to match frames between renders. Each number must stay fixed for its position in this
        /// method, so inserting or moving markup without keeping the numbers consistent breaks the
        /// diff.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // While Subset is null, only the modal and the confirmation dialog below are rendered,
            // so neither the grid nor the header button exists before LoadSubset has assigned
            // data.
            if (Subset != null)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "card-body text-right");
                __builder.OpenElement(2, "button");
                __builder.AddAttribute(3, "class", "btn btn-primary");
                // The click sends DaykErgazomenosId to AutomatiDimiourgiaKlimakionDaykAsync, and
                // the grid reloads only when that call returns true.
                __builder.AddAttribute(4, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnAutomatiDimiourgiaKlimakionDaykClicked));
                __builder.AddMarkupContent(5, "\r\n        Ενημέρωση Κλιμακίων ΔΑΥΚ απο τις Αποφάσεις του Εργαζομένου\r\n    ");
                __builder.CloseElement();
                __builder.AddMarkupContent(6, "\r\n    ");
                __builder.OpenComponent<Telerik.Blazor.Components.TelerikGrid<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel.DaykErgazomenosMistKlimakioXronoepidomaDto>>(7);
                __builder.AddAttribute(8, "Pageable", true);
                __builder.AddAttribute(9, "Sortable", true);
                __builder.AddAttribute(10, "Resizable", true);
                // The grid gets its rows through OnRead and the base class's ReadItems instead of
                // a Data parameter, so paging and sorting go through that handler.
                __builder.AddAttribute(11, "OnRead", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Telerik.Blazor.Components.GridReadEventArgs>(this, ReadItems));
                __builder.AddAttribute(12, "PageSize", SelectedPageSize);
                // The page size is two-way bound: the grid writes the new size back into
                // SelectedPageSize, which the next render passes in again.
                __builder.AddAttribute(13, "PageSizeChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => SelectedPageSize = __value, SelectedPageSize)));
                __builder.AddAttribute(14, "Page", CurrentPage);
                // The current page is bound the same way through CurrentPage, so the base class
                // can read or reset it.
                __builder.AddAttribute(15, "PageChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => CurrentPage = __value, CurrentPage)));
                __builder.AddAttribute(16, "GridToolBarTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<Telerik.Blazor.Components.GridCommandButton>(17);
                    // Add sets EditId to 0. HasValue then becomes true, which opens the modal, and
                    // the detail component receives 0 instead of a row Id.
                    __builder2.AddAttribute(18, "OnClick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Telerik.Blazor.Components.GridCommandEventArgs>(this, () => EditId = 0));
                    __builder2.AddAttribute(19, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(FontIcon.Plus));
                    __builder2.AddAttribute(20, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.AddMarkupContent(21, "Προσθήκη");
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.AddAttribute(22, "GridColumns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(23);
                    // Using nameof keeps the column Field in step with the DTO property if that
                    // property is renamed.
                    __builder2.AddAttribute(24, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.KlimakioPerigrafi)));
                    __builder2.AddAttribute(25, "Title", "Κλιμάκιο");
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(26, "\r\n            ");
                    __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(27);
                    __builder2.AddAttribute(28, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.ImerominiaXorigisis)));
                    __builder2.AddAttribute(29, "Title", "Ημ. Χορήγησης");
                    __builder2.AddAttribute(30, "Template", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder3) => {
                        var item = context as DaykErgazomenosMistKlimakioXronoepidomaDto;
                        // In a .NET custom format string, '/' stands for the current culture's
                        // date separator, so cultures with a different separator show that
                        // separator instead of a slash.
                        __builder3.AddContent(31, item.ImerominiaXorigisis.ToString("dd/MM/yyyy"));
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(32, "\r\n            ");
                    __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(33);
                    __builder2.AddAttribute(34, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.PosostoXronoepidomatos)));
                    __builder2.AddAttribute(35, "Title", "Ποσοστό Χρονοεπιδόματος");
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(36, "\r\n            ");
                    __builder2.OpenComponent<Telerik.Blazor.Components.GridColumn>(37);
                    __builder2.AddAttribute(38, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.ProsopikiDiafora)));
                    __builder2.AddAttribute(39, "Title", "Προσωπική Διαφορά");
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(40, "\r\n            ");
                    __builder2.OpenComponent<Telerik.Blazor.Components.GridCommandColumn>(41);
                    __builder2.AddAttribute(42, "Width", "150px");
                    // The command column is locked, so the edit and delete buttons stay in view
                    // when the grid scrolls horizontally.
                    __builder2.AddAttribute(43, "Locked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                    __builder2.AddAttribute(44, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder3) => {
                        // Each row's buttons capture that row's stDto in their lambdas, so the Id
                        // they set belongs to the row that was clicked.
                        var stDto = context as DaykErgazomenosMistKlimakioXronoepidomaDto;
                        __builder3.OpenElement(45, "button");
                        __builder3.AddAttribute(46, "class", "telerik-blazor k-button k-button-solid k-rounded-md k-button-rectangle k-button-md k-button-solid-base");
                        // Setting EditId to the row Id opens the modal, and the detail component
                        // then receives that Id.
                        __builder3.AddAttribute(47, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => EditId = stDto.Id));
                        __builder3.AddMarkupContent(48, "<i class=\"fas fa-edit\"></i>");
                        __builder3.CloseElement();
                        __builder3.AddMarkupContent(49, "\r\n                ");
                        __builder3.OpenElement(50, "button");
                        __builder3.AddAttribute(51, "class", "telerik-blazor k-button k-button-solid k-rounded-md k-button-rectangle k-button-md k-button-solid-base");
                        // Setting IdToDelete makes the confirmation dialog visible. Nothing is
                        // deleted until DeleteRow runs on confirm.
                        __builder3.AddAttribute(52, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => IdToDelete = stDto.Id));
                        __builder3.AddMarkupContent(53, "<i class=\"fas fa-trash\"></i>");
                        __builder3.CloseElement();
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                // After render, the captured grid instance is stored in Grid so code outside the
                // markup can reach it.
                __builder.AddComponentReferenceCapture(54, (__value) => {
                    Grid = (Telerik.Blazor.Components.TelerikGrid<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel.DaykErgazomenosMistKlimakioXronoepidomaDto>)__value;
                }
                );
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.AddMarkupContent(55, "\r\n");
            __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.Modal>(56);
            __builder.AddAttribute(57, "Title", "Μισθολογικό Κλιμάκιο ΔΑΥΚ");
            __builder.AddAttribute(58, "FixedWidth", "90%");
            // The modal's open state comes only from EditId, and closing the modal sets EditId
            // back to null.
            __builder.AddAttribute(59, "IsOpen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(EditId.HasValue));
            __builder.AddAttribute(60, "ModalClosed", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, () => EditId = null));
            __builder.AddAttribute(61, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk.DaykKlimakioDetail>(62);
                // EditId ?? 0 turns the nullable state into the non-nullable int that the
                // parameter type check expects.
                __builder2.AddAttribute(63, "DaykErgazomenosMistKlimakioId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(EditId ?? 0));
                __builder2.AddAttribute(64, "DaykErgazomenosId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(DaykErgazomenosId));
                __builder2.AddAttribute(65, "ErgazomenosId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(ErgazomenosId));
                // A save in the detail component calls OnKlimakioDaykSave, which reloads the grid
                // and closes the modal.
                __builder2.AddAttribute(66, "OnKlimakioDaykSaved", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, OnKlimakioDaykSave)));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(67, "\r\n\r\n");
            __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.ConfirmationDialog>(68);
            __builder.AddAttribute(69, "OnConfirm", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, DeleteRow));
            // Visibility is derived from IdToDelete. Cancel clears it without calling the service,
            // so no delete takes place.
            __builder.AddAttribute(70, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(IdToDelete.HasValue));
            __builder.AddAttribute(71, "OnCancel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, (object _) => IdToDelete = null)));
            __builder.AddAttribute(72, "ConfirmText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Είστε σίγουροι πως θέλετε να διαγράψετε το Κλιμάκιο ΔΑΥΚ;"));
            __builder.AddAttribute(73, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            __builder.CloseComponent();
        }
        #pragma warning restore 1998

    /// <summary>
    /// ErgazomenosId is only passed through to DaykKlimakioDetail. The list itself filters by
    /// DaykErgazomenosId.
    /// </summary>
    [Parameter]
    public int ErgazomenosId { get; set; }
    [Parameter]
    public int DaykErgazomenosId { get; set; }
    [Inject]
    DaykHttpService DaykHttpService { get; set; }
    /// <summary>
    /// Null means the modal is closed, 0 means it was opened through Add, and any other value is
    /// the Id of the row being edited.
    /// </summary>
    int? EditId { get; set; } = null;
    /// <summary>
    /// A non-null value is the Id waiting for confirmation, and it also keeps the confirmation
    /// dialog visible.
    /// </summary>
    int? IdToDelete { get; set; } = null;

    /// <summary>
    /// OnInitialized runs once per component instance. A later change to DaykErgazomenosId
    /// therefore does not update the filter added here, because OnParametersSet is not overridden.
    /// </summary>
    protected override void OnInitialized()
    {
        // The initial sort is on ImerominiaXorigisis, with the direction flag passed to
        // PropertySort set to false.
        InitialSorts.Add(new PropertySort(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.ImerominiaXorigisis), false));
        // The filter value is the string form of DaykErgazomenosId, so it must already be set when
        // the component first initialises. For example, an id of 42 becomes the filter value "42".
        InitialFilters.Add(new PropertyFilter(nameof(DaykErgazomenosMistKlimakioXronoepidomaDto.DaykErgazomenosId), DaykErgazomenosId.ToString()));
    }


    /// <summary>
    /// DeleteRow runs on confirm, deletes the pending row if there is one, then closes the dialog
    /// and reloads.
    /// </summary>
    private async Task DeleteRow()
    {
        // The null check stops a confirm without a pending Id from reaching the service with no
        // value.
        if (IdToDelete != null)
        {
            await DaykHttpService.DeleteKlimakioDaykAsync(IdToDelete.Value);
        }
        // IdToDelete is cleared after the awaited delete and before the refresh, so the dialog
        // hides even when no delete call was made.
        IdToDelete = null;
        await RefreshThroughState(null);
    }

    /// <summary>
    /// This handler runs the service's bulk update for the current DaykErgazomenosId. A false
    /// result leaves the grid as it is.
    /// </summary>
    private async Task OnAutomatiDimiourgiaKlimakionDaykClicked()
    {
        if (await DaykHttpService.AutomatiDimiourgiaKlimakionDaykAsync(DaykErgazomenosId))
        {
            await RefreshThroughState(null);
        }
    }

    /// <summary>
    /// The refresh is awaited before EditId is cleared, so the modal stays open until the reload
    /// finishes.
    /// </summary>
    private async Task OnKlimakioDaykSave()
    {
        await RefreshThroughState(null);
        EditId = null;
    }

    /// <summary>
    /// LoadSubset replaces Subset with the service response for the current SubsetRequest. A
    /// non-null result makes the grid and header button render.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await DaykHttpService.GetSubsetDaykErgazomenosMistKlimakia(SubsetRequest);
    }

    }
}
#pragma warning restore 1591
