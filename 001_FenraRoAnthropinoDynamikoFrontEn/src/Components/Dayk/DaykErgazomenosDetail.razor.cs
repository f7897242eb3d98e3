/*
 * Renders a routable Blazor page that creates or edits one DaykErgazomenos record, with its markup
 * built by hand in BuildRenderTree. OnInitializedAsync loads the pay-type pairs, then either a
 * blank DTO (route id 0) or the stored one; until Model is set, only the loader renders. Saving
 * calls Update or Create depending on the route id and replaces Model with the returned DTO; after
 * a create, it navigates to the new record's URL. Once Model has an Id, a tab strip of child lists
 * receives the record and employee ids. A modal hosting EidosMisthodosiasList writes its selection
 * back into Model when it closes.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EidosMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/DaykErgazomenos/{DaykErgazomenosId:int}")]
public class DaykErgazomenosDetail : ComponentBase
{
    /// <summary>
    /// Set by the component reference capture inside the modal content, so it stays null until that
    /// content has rendered. It is read only in the ModalClosed callback.
    /// </summary>
    private EidosMisthodosiasList EidosMisthodosiasList;

    /// <summary>
    /// Comes from the int-constrained route segment; 0 puts the page in create mode, and
    /// OnSaveClicked uses it to choose between Create and Update.
    /// </summary>
    [Parameter]
    public int DaykErgazomenosId { get; set; }

    [Inject]
    private DaykHttpService DaykHttpService { get; set; }
    [Inject]
    private NavigationManager NavigationManager { get; set; }
    [Inject]
    private IToaster Toaster { get; set; }
    [Inject]
    private PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

    /// <summary>
    /// Null until OnInitializedAsync assigns it, and BuildRenderTree checks for that null before
    /// rendering anything beyond the loader.
    /// </summary>
    private DaykErgazomenosDto Model { get; set; }

    /// <summary>
    /// Options for the multiselect, whose ValueField is Key (the int id) and TextField is Value
    /// (the display text).
    /// </summary>
    private List<Pair<int, string>> EidiMisthodosias { get; set; }

    /// <summary>
    /// Feeds the modal's IsOpen parameter; the edit button sets it to true, and the ModalClosed
    /// callback sets it back to false.
    /// </summary>
    private bool IsEidiMisthodosiasModalOpen { get; set; }

    /// <summary>
    /// The two awaits run one after another, so the pay-type list is loaded before the record is
    /// fetched or created.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        EidiMisthodosias = await PairsMisthodosiaHttpService.GetEidiMistodosiasAsync();

        // Create mode needs no server call; the empty DTO starts with Id 0 and ErgazomenosId 0.
        if (DaykErgazomenosId == 0)
        {
            Model = new DaykErgazomenosDto();
        }
        else
        {
            Model = await DaykHttpService.GetById(DaykErgazomenosId);
        }

        // Requests a render now that Model is set, which replaces the loader-only output with the
        // form.
        StateHasChanged();
    }

    /// <summary>
    /// Chooses Update or Create from the route id, not from Model.Id.
    /// </summary>
    private async Task OnSaveClicked()
    {
        DaykErgazomenosDto dto = null;

        if (DaykErgazomenosId != 0) // Update
        {
            dto = await DaykHttpService.Update(Model);
        }
        else // Insert
        {
            dto = await DaykHttpService.Create(Model);
        }

        // A null result leaves Model as the user edited it, and this method shows no message in
        // that case.
        if(dto != null)
        {
            Model = dto;

            // Only after a create: for example, if the server returns Id 42, the page navigates
            // client-side to /m/DaykErgazomenos/42, so the route id becomes non-zero and later
            // saves take the Update branch.
            if (DaykErgazomenosId == 0)
            {
                NavigationManager.NavigateTo($"/m/DaykErgazomenos/{Model.Id}", false, false);
            }
        }
    }

    /// <summary>
    /// Handles the ErgazomenosSearch callback. A null id keeps the previously chosen ErgazomenosId
    /// and shows an error toast instead of clearing it.
    /// </summary>
    private void OnErgazomenosSelectedChanged(int? ergazomenosId)
    {
        if (ergazomenosId != null)
        {
            Model.ErgazomenosId = ergazomenosId.Value;
        }
        else
        {
            Toaster.Error("Το πεδίο Εργαζόμενος είναι υποχρεωτικό");
        }
    }

    /// <summary>
    /// Only opens the modal; the selection is copied into Model when the modal closes.
    /// </summary>
    private void OnEditEidiMisthodosiasClicked()
    {
        IsEidiMisthodosiasModalOpen = true;
    }

    /// <summary>
    /// The sequence numbers are fixed literals so the renderer can diff output between renders.
    /// Gaps between them are harmless, but a number must not be reused for a different element.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EgLoader>(0);
        // The loader is emitted on every render, and IsLoading is true only while Model is still
        // null.
        builder.AddAttribute(1, "IsLoading", Model == null);
        builder.CloseComponent();

        if (Model == null)
        {
            return;
        }

        builder.OpenComponent<PageTitle>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(title =>
        {
            title.AddMarkupContent(4, "ΔΑΥΚ ");
            title.AddContent(5, Model.Id);
        }));
        builder.CloseComponent();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "card");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-header gradient-header d-flex py-1");
        builder.OpenElement(10, "a");
        builder.AddAttribute(11, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
        builder.AddAttribute(12, "href", "/m/DaykErgazomenoi");
        builder.AddMarkupContent(13, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
        builder.CloseElement();
        builder.OpenElement(15, "h4");
        builder.AddAttribute(16, "class", "card-title mr-auto my-auto");
        // The header text depends on the route id, while the employee fields below depend on
        // Model.Id.
        if (DaykErgazomenosId == 0)
        {
            builder.AddMarkupContent(17, "<i class=\"ft-home mr-1\"></i> ");
            builder.AddMarkupContent(18, "<span>Δημιουργία ΔΑΥΚ</span>");
        }
        else
        {
            builder.AddMarkupContent(19, "<span>Επεξεργασία ΔΑΥΚ</span>");
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "card-body");

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "row form-group mb-2");
        // An unsaved record gets a searchable employee picker; a saved one shows the employee's
        // name and AFM as disabled inputs, so the employee cannot be changed after creation.
        if (Model.Id == 0)
        {
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-md-6");
            builder.OpenComponent<ErgazomenosSearch>(27);
            builder.AddAttribute(28, "Required", true);
            builder.AddAttribute(29, "ShowErgazomenosNavigationButton", true);
            // Cast to int? to match the search component's parameter type; for a new DTO this
            // passes 0, not null.
            builder.AddAttribute(30, "ErgazomenosSelectedId", (int?)Model.ErgazomenosId);
            builder.AddAttribute(31, "ErgazomenosSelectedIdChanged", EventCallback.Factory.Create<int?>(this, OnErgazomenosSelectedChanged));
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "col-md");
            builder.AddMarkupContent(34, "<label class=\"mb-1\">Εργαζόμενος</label>");
            builder.OpenElement(35, "input");
            builder.AddAttribute(36, "class", "form-control");
            // A name-only attribute renders as the boolean HTML disabled attribute.
            builder.AddAttribute(37, "disabled");
            builder.AddAttribute(38, "value", Model.ErgazomenosEponimo + " " + Model.ErgazomenosOnoma);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "col-md");
            builder.AddMarkupContent(42, "<label class=\"mb-1\">ΑΦΜ</label>");
            builder.OpenElement(43, "input");
            builder.AddAttribute(44, "class", "form-control");
            builder.AddAttribute(45, "disabled");
            builder.AddAttribute(46, "value", Model.ErgazomenosAfm);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "col-md");
        builder.AddMarkupContent(49, "<label class=\"mb-1\">Ημ. Διακοπής Μισθοδοσίας</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime>>(50);
        builder.AddAttribute(51, "Value", Model.ImniaDiakopisMisthodosias);
        // ValueChanged together with ValueExpression reproduces @bind-Value by hand: the first
        // writes the picked date into Model, and the second identifies the bound field to the
        // component.
        builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImniaDiakopisMisthodosias = value));
        builder.AddAttribute(53, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImniaDiakopisMisthodosias));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "col-md");
        builder.AddMarkupContent(57, "<label class=\"mb-1\">IBAN</label>");
        builder.OpenElement(58, "input");
        builder.AddAttribute(59, "class", "form-control w-100");
        builder.AddAttribute(60, "type", "text");
        // Manual equivalent of @bind on a plain input: the value is formatted for display, and the
        // onchange binder writes the text back into Model.IBAN when the change is committed, not
        // on each keystroke.
        builder.AddAttribute(61, "value", BindConverter.FormatValue(Model.IBAN));
        builder.AddAttribute(62, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => Model.IBAN = value), Model.IBAN));
        // Marks the value attribute as updated by the onchange event, so the renderer keeps the
        // DOM value in step with what the user typed.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "row form-group");

        builder.OpenElement(66, "div");
        builder.AddAttribute(67, "class", "col-md");
        builder.OpenElement(68, "label");
        builder.AddAttribute(69, "class", "mb-1");
        builder.AddMarkupContent(70, "Είδη Μισθοδοσίας Εργαζομένου ");
        // The edit button appears only once an employee is chosen, because the modal's list is
        // filtered by ErgazomenosId.
        if (Model.ErgazomenosId != 0)
        {
            builder.OpenElement(71, "button");
            builder.AddAttribute(72, "class", "btn btn-flat-primary btn-sm p-0 m-0 ml-1");
            builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEditEidiMisthodosiasClicked));
            builder.AddMarkupContent(74, "<i class=\"fa-regular fa-pen-to-square fa-lg text-primary\"></i>");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(76);
        builder.AddAttribute(77, "Data", EidiMisthodosias);
        builder.AddAttribute(78, "ValueField", "Key");
        builder.AddAttribute(79, "TextField", "Value");
        // Keeps the dropdown open after each pick, so several pay types can be chosen in one pass.
        builder.AddAttribute(80, "AutoClose", false);
        // Model.EidiMisthodosiasErgazomenou holds Key values of EidiMisthodosias; the modal below
        // can overwrite the same list.
        builder.AddAttribute(81, "Value", Model.EidiMisthodosiasErgazomenou);
        builder.AddAttribute(82, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => Model.EidiMisthodosiasErgazomenou = value));
        builder.AddAttribute(83, "ValueExpression", (Expression<Func<List<int>>>)(() => Model.EidiMisthodosiasErgazomenou));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(85, "div");
        builder.AddAttribute(86, "class", "col-md");
        builder.AddMarkupContent(87, "<label class=\"mb-1\">Ημ. Χορήγησης Τελευταίου ΕΧΥ</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(88);
        builder.AddAttribute(89, "Value", Model.ImniaChorigisisTeleftaiouEXY);
        builder.AddAttribute(90, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ImniaChorigisisTeleftaiouEXY = value));
        builder.AddAttribute(91, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImniaChorigisisTeleftaiouEXY));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(93, "div");
        builder.AddAttribute(94, "class", "col-md");
        builder.AddMarkupContent(95, "<label class=\"mb-1\">Ποσοστό Τελευταίου ΕΧΥ</label>");
        builder.OpenComponent<TelerikNumericTextBox<decimal>>(96);
        builder.AddAttribute(97, "Class", "w-100");
        builder.AddAttribute(98, "Value", Model.PosostoTeleftaiouEXY);
        builder.AddAttribute(99, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.PosostoTeleftaiouEXY = value));
        builder.AddAttribute(100, "ValueExpression", (Expression<Func<decimal>>)(() => Model.PosostoTeleftaiouEXY));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(102, "div");
        builder.AddAttribute(103, "class", "col-md-12 d-flex flex-wrap align-items-center justify-content-center mt-4");
        builder.OpenComponent<EgButton>(104);
        builder.AddAttribute(105, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
        builder.AddAttribute(106, "ButtonClass", "btn-primary mr-2");
        builder.CloseComponent();
        builder.OpenComponent<EgButton>(108);
        // The export passes the current Model.Id to the service.
        builder.AddAttribute(109, "OnClickButton", EventCallback.Factory.Create(this, async () => await DaykHttpService.GetDaykExcel(Model.Id)));
        builder.AddAttribute(110, "ButtonText", "Εξαγωγή Excel");
        builder.AddAttribute(111, "IconClass", "fa-regular fa-file-excel");
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The tabs are rendered only for a saved record, since every child list is keyed by
        // Model.Id.
        if (Model.Id != 0)
        {
            builder.OpenElement(112, "div");
            builder.AddAttribute(113, "class", "card");
            builder.OpenComponent<TelerikTabStrip>(114);
            builder.AddAttribute(115, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<TabStripTab>(116);
                tabs.AddAttribute(117, "Title", "Μισθολογικά Κλιμάκια");
                // Each helper call uses three sequence numbers (here 119 to 121), so the next tab
                // starts at 123.
                tabs.AddAttribute(118, "ChildContent", (RenderFragment)(tab => AddDaykErgazomenosList<DaykErgazomenosKlimakiaList>(tab, 119)));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(123);
                tabs.AddAttribute(124, "Title", "Βαθμολογικά Κλιμάκια");
                tabs.AddAttribute(125, "ChildContent", (RenderFragment)(tab => AddDaykErgazomenosList<DaykErgazomenosVathmoiList>(tab, 126)));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(130);
                tabs.AddAttribute(131, "Title", "Πίνακες Βεβαιώσεων Αποδοχών και Κρατήσεων");
                tabs.AddAttribute(132, "ChildContent", (RenderFragment)(tab => AddDaykErgazomenosList<DaykErgazomenosPayrollsList>(tab, 133)));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(137);
                tabs.AddAttribute(138, "Title", "Ρυθμίσεις Στοιχείων");
                tabs.AddAttribute(139, "ChildContent", (RenderFragment)(tab => AddDaykErgazomenosList<DaykErgazomenosStoicheioRythmiseisList>(tab, 140)));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(144);
                tabs.AddAttribute(145, "Title", "Υπολογισμός Ελέγχου");
                tabs.AddAttribute(146, "ChildContent", (RenderFragment)(tab =>
                {
                    // This tab holds two lists, using sequence blocks 147 to 149 and 151 to 153.
                    AddDaykErgazomenosList<DaykErgazomenosProtypaMisthodosiasList>(tab, 147);
                    AddDaykErgazomenosList<DaykErgazomenosStoicheiaYpologismonProtyponList>(tab, 151);
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(155);
                tabs.AddAttribute(156, "Title", "Εγγραφές ΔΑΥΚ");
                tabs.AddAttribute(157, "ChildContent", (RenderFragment)(tab => AddDaykErgazomenosList<DaykErgazomenosEggrafesList>(tab, 158)));
                tabs.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The modal is always in the render tree; only IsOpen decides whether it is shown.
        builder.OpenComponent<Modal>(161);
        builder.AddAttribute(162, "Title", "Είδη Σύμβασης Εργαζομένου");
        builder.AddAttribute(163, "FixedWidth", "90%");
        builder.AddAttribute(164, "IsOpen", IsEidiMisthodosiasModalOpen);
        builder.AddAttribute(165, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
        {
            // Runs on every close and replaces the whole selection with the Ids of the list's
            // currently selected items.
            Model.EidiMisthodosiasErgazomenou = EidosMisthodosiasList.SelectedItems.Select(x => x.Id).ToList();
            IsEidiMisthodosiasModalOpen = false;
        }));
        builder.AddAttribute(166, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<EidosMisthodosiasList>(167);
            content.AddAttribute(168, "ErgazomenosId", (int?)Model.ErgazomenosId);
            content.AddAttribute(169, "IsSelectionMode", true);
            // Passes the current selection in as the starting state of the list.
            content.AddAttribute(170, "SelectedIds", Model.EidiMisthodosiasErgazomenou);
            content.AddComponentReferenceCapture(171, list => EidosMisthodosiasList = (EidosMisthodosiasList)list);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Opens TComponent at the given sequence number and adds its two id attributes at sequence+1
    /// and sequence+2, so callers must reserve three consecutive numbers per call. The IComponent
    /// constraint is required by OpenComponent&lt;T&gt;.
    /// </summary>
    private void AddDaykErgazomenosList<TComponent>(RenderTreeBuilder builder, int sequence) where TComponent : IComponent
    {
        builder.OpenComponent<TComponent>(sequence);
        builder.AddAttribute(sequence + 1, "DaykErgazomenosId", Model.Id);
        builder.AddAttribute(sequence + 2, "ErgazomenosId", Model.ErgazomenosId);
        builder.CloseComponent();
    }
}
