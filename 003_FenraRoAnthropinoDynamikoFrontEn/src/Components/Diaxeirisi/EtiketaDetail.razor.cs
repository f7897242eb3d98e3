/*
 * Blazor page that loads one Etiketa record by the route id, or starts a blank one when the id is
 * not positive, and lets the user edit its description, then save or delete it through
 * EtiketaHttpService. After every successful save or delete it calls ClearCachedEtiketes on
 * PairsProsopikoHttpService, so later label lookups fetch fresh data. The markup is built by hand
 * in BuildRenderTree. IsLoading drives the EgLoader during server calls, and IsDeleteDialogOpen
 * controls whether the confirmation dialog is shown before a delete.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/Etiketes/{EtiketaId:int}/")]
[Authorize]
public class EtiketaDetail: ComponentBase
{
    /// <summary>
    /// Filled from the route's int segment; a value of 0 or below makes the page start a new,
    /// unsaved record instead of loading one.
    /// </summary>
    [Parameter] public int EtiketaId { get; set; }

    /// <summary>
    /// The injected services are declared nullable but are dereferenced with the null-forgiving
    /// operator, so each one must be registered for the page to work.
    /// </summary>
    [Inject] EtiketaHttpService? EtiketaHttpService { get; set; }

    [Inject] private PairsProsopikoHttpService? PairsHttpService { get; set; }

    [Inject] private NavigationManager? NavigationManager { get; set; }
    public EtiketaDto? Model { get; set; }
    public bool IsLoading { get; set; }
    public bool IsDeleteDialogOpen { get; set; }

    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        // For example, the URL /Diaxeirisi/Etiketes/0/ skips the server call and edits a fresh
        // EtiketaDto, while /Diaxeirisi/Etiketes/7/ loads record 7.
        Model = EtiketaId > 0 
                    ? await EtiketaHttpService!.GetById(EtiketaId)
                    : new EtiketaDto();
        IsLoading = false;
    }
    
    protected async Task OnSaveClicked()
    {
        IsLoading = true;
        try
        {
            // An Id of 0 marks a record the server has not stored yet, so it is created; any other
            // Id is updated in place.
            EtiketaDto? result = Model!.Id == 0
                ? await EtiketaHttpService!.Create(Model)
                : await EtiketaHttpService!.Update(Model);
            
            // A null result leaves the edited Model as it is. When a created record comes back,
            // its Id is no longer 0, so the next save becomes an update.
            if (result is not null) Model = result;
            // Any exception from Create or Update skips the cache clear; the finally block still
            // turns the loader off.
            PairsHttpService!.ClearCachedEtiketes();

        }
        catch (Exception)
        {
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Runs only from the dialog's OnConfirm. It deletes by Model.Id, clears the cache, and then
    /// returns to the list without a forced reload and without replacing the history entry.
    /// </summary>
    protected async Task OnDeleteClicked()
    {
        IsLoading = true;
        await EtiketaHttpService!.Delete(Model!.Id);
        IsLoading = false;
        PairsHttpService!.ClearCachedEtiketes();
        NavigationManager!.NavigateTo("/Diaxeirisi/Etiketes", false, false);
    }

    /// <summary>
    /// The sequence numbers passed to the builder identify source positions for the renderer's
    /// diffing, so each one must stay constant and unique within this method.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1");
        builder.OpenElement(4, "a");
        builder.AddAttribute(5, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
        builder.AddAttribute(6, "href", "/Diaxeirisi/Etiketes");
        builder.AddMarkupContent(7, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(8, "\r\n        ");
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "card-title mr-auto my-auto");
        builder.OpenElement(11, "h4");
        builder.AddAttribute(12, "class", "card-title py-1 my-auto mr-auto");
        builder.AddMarkupContent(13, "<i class=\"fas fa-file-signature mr-1\"></i>\r\n                ");
        // While Model is still null, Model?.Id == 0 evaluates to false, so the title is built as
        // if for an existing record until loading finishes.
        builder.AddContent(14, UIUtils.PageHeaderTitle("Ετικέτας", Model?.Perigrafi, Model?.Id == 0));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(15, "\r\n\r\n    ");

        builder.OpenComponent<EgLoader>(16);
        builder.AddAttribute(17, "IsLoading", IsLoading);
        builder.CloseComponent();
        builder.AddMarkupContent(18, "\r\n\r\n    ");

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "card-body");
        builder.AddMarkupContent(21, "<h6 class=\"taldevel-underlined-panel-header mt-1\"><span>Βασικά Στοιχεία</span></h6>\r\n        ");
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "row");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "form-group col-12");
        builder.AddMarkupContent(26, "<label>Περιγράφη</label>\r\n                ");
        builder.OpenElement(27, "input");
        builder.AddAttribute(28, "class", "form-control");
        builder.AddAttribute(29, "type", "text");
        builder.AddAttribute(30, "value", BindConverter.FormatValue(Model?.Perigrafi));
        // On change, the binder writes the input's text into Model.Perigrafi.
        // SetUpdatesAttributeName tells the renderer that the browser updates the value attribute.
        builder.AddAttribute(31, "onchange", EventCallback.Factory.CreateBinder(this, value => Model!.Perigrafi = value, Model?.Perigrafi));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(32, "\r\n    \r\n    ");

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");
        builder.OpenElement(35, "button");
        builder.AddAttribute(36, "class", "btn btn-primary mb-0 mr-1 px-3");
        builder.AddAttribute(37, "type", "button");
        builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
        builder.AddMarkupContent(39, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ\r\n        ");
        builder.CloseElement();
        builder.AddMarkupContent(40, "\r\n\r\n        ");
        builder.OpenElement(41, "button");
        builder.AddAttribute(42, "class", "btn btn-danger mb-0 px-3");
        builder.AddAttribute(43, "type", "button");
        // This button only opens the dialog; the actual deletion waits for confirmation.
        builder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsDeleteDialogOpen = true));
        builder.AddMarkupContent(45, "<i class=\"fas fa-trash\"></i> ΔΙΑΓΡΑΦΗ\r\n        ");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.AddMarkupContent(46, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(47);
        builder.AddAttribute(48, "OnConfirm", EventCallback.Factory.Create(this, OnDeleteClicked));
        builder.AddAttribute(49, "Visible", IsDeleteDialogOpen);
        // Cancel hides the dialog again. Confirm leaves the flag set because OnDeleteClicked
        // navigates away from the page.
        builder.AddAttribute(50, "OnCancel", EventCallback.Factory.Create(this, () => IsDeleteDialogOpen = false));
        builder.AddAttribute(51, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Ετικέτα;");
        builder.AddAttribute(52, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

}
