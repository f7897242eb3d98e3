/*
 * Shows one collection-measures status record, found by the integer id in the route, as a
 * read-only or editable form, with a grid of its detail rows below. On initialization, LoadModel
 * fetches the header and then its detail rows through the injected HTTP service and builds an
 * EditContext over the loaded model. The page is built by hand through BuildRenderTree and a chain
 * of RenderFragment methods instead of Razor markup. GetFormState is read while rendering to set
 * the save button and the inputs to editable or disabled.
 */
using System.Linq.Expressions;
using FenraRo.Finance.Core.Abstractions.MetraEispraksis;
using FenraRo.Core.Statics;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Extentions;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.MetraEispraxhs;

[Authorize]
[Layout(typeof(MainLayout))]
[Route("/esoda/katastasimetroneispraxhs/{KatastasiMetronEispraxhsId:int}")]
public class KatastasiMetronEispraxhsDetail : ComponentBase
{
    /// <summary>
    /// Bound from the route segment. The route constraint only matches integers, so in practice
    /// this is set before OnInitializedAsync runs.
    /// </summary>
    [Parameter]
    public int? KatastasiMetronEispraxhsId { get; set; }
    [Inject]
    private IToaster ToasterSrv { get; set; }

    /// <summary>
    /// Starts as an empty DTO, so the form and the state helpers always have an object to read. It
    /// is replaced only when a load succeeds.
    /// </summary>
    private KatastasiMetronEispraxhsDto Model { get; set; } = new KatastasiMetronEispraxhsDto();

    [Inject]
    private KatastasiMetronEispraxhsHttpService Service { get; set; }

    /// <summary>
    /// Created in LoadModel. The tile layout is not rendered while this is null, so nothing is
    /// drawn before the first load finishes.
    /// </summary>
    private EditContext EditContext;

    /// <summary>
    /// While true, the main tiles are hidden and GetEntityStates returns nothing. Only the action
    /// bar is shown.
    /// </summary>
    private bool IsLoading { get; set; }
    private List<KatastasiMetronEispraxhsDetailDto> DetailData = new();

    /// <summary>
    /// The flag is set before the await so the first render, which happens while the load is
    /// pending, shows only the action bar. The explicit StateHasChanged re-renders once the flag is
    /// cleared.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        await LoadModel();
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// An id of 0 keeps a blank DTO for a new record. Any other id loads the header, then its
    /// detail rows using the id returned by the server. On a failed load the previous Model is
    /// kept, and an EditContext is still built over it.
    /// </summary>
    private async Task LoadModel()
    {


        if (KatastasiMetronEispraxhsId == 0)
        {
            Model = new KatastasiMetronEispraxhsDto();

        }
        else
        {
            // Convert.ToInt32 on the nullable id yields 0 for null. The route constraint means a
            // value is normally present.
            var ret = await Service.GetById(Convert.ToInt32(KatastasiMetronEispraxhsId));
            // The status must be Ok and the returned item must have a positive Id. A null item or
            // an Id of 0 counts as a failure and raises an error toast with the service message.
            if (ret.StatusCode == FenraRo.Core.Models.Common.MethodStatusCode.Ok && ret.Item?.Id > 0)
            { 
                Model = ret.Item;
                // The detail rows are fetched only after the header succeeds, because they are
                // looked up by the loaded Model.Id.
                DetailData = await Service.GetDetailsByID(Model.Id);
                this.StateHasChanged();
            }
            else
            {
                this.ToasterSrv.Error($"Σφάλμα κατά την φόρτωση των δεδομένων - " + ret.Message);

            }
        }

        // A new EditContext is built on every load, so validation state is tied to the current
        // Model instance.
        if (Model != null) EditContext = new EditContext(Model);

        this.StateHasChanged();
    }




    private List<MenuItem> EnergeiesMenu { get; set; }

    /// <summary>
    /// Returns at most one badge for the action bar. Nothing is returned while loading or for an
    /// unsaved record (Id 0). The badge depends only on whether snapshotID has a value: no value
    /// gives the primary-coloured badge, a value gives the warning-coloured one.
    /// </summary>
    private List<EntityStatePreviewItem> GetEntityStates()
    {
        var ret = new List<EntityStatePreviewItem>();
        if (IsLoading || Model == null || Model.Id == 0) return ret;

        if (!Model.snapshotID.HasValue)
            ret.Add(new EntityStatePreviewItem { Color = ThemeColor.primary, Icon = StatusIcons.CheckSquareSolid, Perigrafi = "Οριστικοποιημένο" });
        else
            ret.Add(new EntityStatePreviewItem { Color = ThemeColor.warning, Icon = StatusIcons.Save, Perigrafi = "Μη Οριστικοποιημένο" });
        return ret;
    }


    private async Task OnSubmit(bool isFromKrathseis = false)
    {
        IsLoading = true;

        IsLoading = false;
        this.StateHasChanged();
    }



    private async Task OnEnergeiesMenuItemClicked(MenuItem item)
    {
        _ = item.SectionId;
    }


    /// <summary>
    /// The route id decides "new" before the model is inspected. For example, with id 0 this
    /// returns New even if Model.IsOristikopoiimeno were true. Otherwise IsOristikopoiimeno alone
    /// decides between ReadOnly and Edit.
    /// </summary>
    KatastasiMetronEispraksisStateEnum GetFormState()
    {
        if (KatastasiMetronEispraxhsId == 0) return KatastasiMetronEispraksisStateEnum.New;
        if (Model.IsOristikopoiimeno) return KatastasiMetronEispraksisStateEnum.ReadOnly;
        return KatastasiMetronEispraksisStateEnum.Edit;
    }

    private enum KatastasiMetronEispraksisStateEnum
    {
        ReadOnly = 1,
        New = 2,
        Edit = 3,
    }

    public bool IsPrintingModalOpen { get; set; }

    /// <summary>
    /// Sequence numbers are fixed literals that Blazor uses to diff renders. Each call site keeps
    /// its own number across renders, and nested fragments use numbers from separate ranges.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EgDetailActionBar>(0);
        builder.AddComponentParameter(1, "EnergeiesMenu", EnergeiesMenu);
        builder.AddComponentParameter(2, "OnEnergeiesMenuItemClicked", new Func<MenuItem, Task>(OnEnergeiesMenuItemClicked));
        builder.AddComponentParameter(3, "LeftAdditionalFragments", (RenderFragment)BuildEntityStatePreview);
        // The state badge and the buttons are passed as RenderFragments, so the action bar renders
        // them in its own left and right slots.
        builder.AddComponentParameter(6, "RightAdditionalFragments", (RenderFragment)BuildActionButtons);
        builder.CloseComponent();

        // All three conditions must hold before the six-column tile layout is built. Otherwise
        // only the action bar is rendered.
        if (!IsLoading && Model != null && EditContext != null)
        {
            builder.OpenComponent<TelerikTileLayout>(19);
            builder.AddComponentParameter(20, "Columns", 6);
            builder.AddComponentParameter(21, "Class", "p-0 pt-1 mb-2");
            builder.AddComponentParameter(22, "TileLayoutItems", (RenderFragment)BuildTiles);
            builder.CloseComponent();
        }
    }

    private void BuildEntityStatePreview(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EgEntityStatePreview>(4);
        builder.AddComponentParameter(5, "Items", GetEntityStates());
        builder.CloseComponent();
    }

    private void BuildActionButtons(RenderTreeBuilder builder)
    {
        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "title", "Εκτύπωση");
        builder.AddAttribute(9, "class", "btn btn-outline-primary btn-sm waves-effect");
        // The print button only sets IsPrintingModalOpen to true. The event callback created with
        // this component as receiver triggers a re-render after the click.
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsPrintingModalOpen = true; }));
        builder.AddMarkupContent(11, "<i class=\"fa-solid fa-print fa-fw\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(12, "\n");

        builder.OpenElement(13, "button");
        builder.AddAttribute(14, "title", "Αποθήκευση");
        // The save button is disabled only in the ReadOnly state. New and Edit records can both be
        // submitted.
        builder.AddAttribute(15, "disabled", GetFormState() == KatastasiMetronEispraksisStateEnum.ReadOnly);
        builder.AddAttribute(16, "class", "btn btn-outline-primary btn-sm waves-effect");
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSubmit(false)));
        builder.AddMarkupContent(18, "<i class=\"fa-solid fa-floppy-disk mx-1\"></i> Αποθήκευση");
        builder.CloseElement();
    }

    private void BuildTiles(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TileLayoutItem>(23);
        builder.AddComponentParameter(24, "HeaderText", "Γενικά Στοιχεία");
        builder.AddComponentParameter(25, "ColSpan", 6);
        builder.AddComponentParameter(26, "Content", (RenderFragment)BuildGeneralForm);
        builder.CloseComponent();

        // The detail tile is added only when at least one detail row was loaded. New records and
        // failed loads show just the general form.
        if (DetailData.Any())
        {
            builder.OpenComponent<TileLayoutItem>(89);
            builder.AddComponentParameter(90, "HeaderText", "Μέτρα Είσπραξης");
            builder.AddComponentParameter(91, "ColSpan", 6);
            builder.AddComponentParameter(92, "Content", (RenderFragment)BuildDetailGrid);
            builder.CloseComponent();
        }
    }

    private void BuildGeneralForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(27);
        builder.AddComponentParameter(28, "EditContext", EditContext);
        // The EditContext argument passed to the child content is ignored. The fields read Model
        // and EditContext straight from the component instead.
        builder.AddComponentParameter(29, "ChildContent", (RenderFragment<EditContext>)(_ => BuildFormFields));
        builder.CloseComponent();
    }

    private void BuildFormFields(RenderTreeBuilder builder)
    {
        // Computed once per render and applied to every input, so all fields switch between
        // enabled and disabled together.
        var isEditable = GetFormState() != KatastasiMetronEispraksisStateEnum.ReadOnly;

        // The validator component is placed inside the EditForm, so it validates against that
        // form's EditContext. The ValidationMessage components below show the messages it records
        // for AA and the issue date.
        builder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<KatastasiMetronEispraxhsDtoValidator>>(30);
        builder.CloseComponent();

        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "row");

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "form-group col-12 col-md-3");
        builder.AddMarkupContent(36, "<label>ΑΑ*</label>");
        builder.OpenComponent<TelerikNumericTextBox<int>>(37);
        builder.AddComponentParameter(38, "Class", " w-100");
        builder.AddComponentParameter(39, "Decimals", 0);
        builder.AddComponentParameter(40, "Arrows", false);
        builder.AddComponentParameter(41, "Enabled", isEditable);
        builder.AddComponentParameter(42, "Value", Model.AA);
        builder.AddComponentParameter(43, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.AA = value; }));
        // ValueExpression identifies Model.AA as the field in the EditContext, so validation
        // messages and the field's modified state attach to it.
        builder.AddComponentParameter(44, "ValueExpression", (Expression<Func<int>>)(() => Model.AA));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<int>>(46);
        builder.AddComponentParameter(47, "For", (Expression<Func<int>>)(() => Model.AA));
        builder.CloseComponent();
        builder.CloseElement();

        // The bank, send date and protocol blocks are display-only paragraphs. Each appears only
        // when its value is set: bank id above 0, send date present, protocol number not null.
        if (Model.TrapezaID > 0)
        {
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(50, "<label>Τράπεζα</label>");
            builder.OpenElement(51, "p");
            builder.AddContent(52, Model.TrapezaPerigrafi);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(55, "<label for=\"OikothenHmerominiaEkdosis\">Ημ. Έκδοσης*</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime>>(56);
        builder.AddComponentParameter(57, "Format", "dd/MM/yyyy");
        builder.AddComponentParameter(58, "Id", "OikothenHmerominiaEkdosis");
        builder.AddComponentParameter(59, "Class", " w-100");
        builder.AddComponentParameter(60, "Enabled", isEditable);
        builder.AddComponentParameter(61, "Value", Model.HmeromhniaEkdoshs);
        builder.AddComponentParameter(62, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => { Model.HmeromhniaEkdoshs = value; }));
        builder.AddComponentParameter(63, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.HmeromhniaEkdoshs));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<DateTime>>(65);
        builder.AddComponentParameter(66, "For", (Expression<Func<DateTime>>)(() => Model.HmeromhniaEkdoshs));
        builder.CloseComponent();
        builder.CloseElement();

        if (Model.HmeromhniaApostolhs.HasValue)
        {
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(69, "<label>Ημ/νία Αποστολής</label>");
            builder.OpenElement(70, "p");
            // The date is formatted with the same dd/MM/yyyy pattern as the issue-date picker
            // above.
            builder.AddContent(71, Model.HmeromhniaApostolhs.Value.ToString("dd/MM/yyyy"));
            builder.CloseElement();
            builder.CloseElement();
        }

        if (Model.AAProtokolou != null)
        {
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(74, "<label>ΑΑ Πρωτ.</label>");
            builder.OpenElement(75, "p");
            builder.AddContent(76, Model.AAProtokolou);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(77, "div");
        builder.AddAttribute(78, "class", "form-group col-12 col-md-6");
        builder.AddMarkupContent(79, "<label for=\"Aitiologia\">Αιτιολογία</label>");
        builder.OpenComponent<TelerikTextArea>(80);
        builder.AddComponentParameter(81, "Name", "Aitiologia");
        builder.AddComponentParameter(82, "AutoSize", true);
        builder.AddComponentParameter(83, "Class", " ");
        builder.AddComponentParameter(84, "Enabled", isEditable);
        builder.AddComponentParameter(85, "Width", "100%");
        builder.AddComponentParameter(86, "Value", Model.Aitiologia);
        builder.AddComponentParameter(87, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.Aitiologia = value; }));
        builder.AddComponentParameter(88, "ValueExpression", (Expression<Func<string>>)(() => Model.Aitiologia));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void BuildDetailGrid(RenderTreeBuilder builder)
    {
        // Paging and sorting work on the in-memory DetailData list, 10 rows per page.
        builder.OpenComponent<TelerikGrid<KatastasiMetronEispraxhsDetailDto>>(93);
        builder.AddComponentParameter(94, "Data", DetailData);
        builder.AddComponentParameter(95, "Pageable", true);
        builder.AddComponentParameter(96, "Sortable", true);
        builder.AddComponentParameter(97, "Resizable", true);
        builder.AddComponentParameter(98, "Reorderable", true);
        builder.AddComponentParameter(99, "PageSize", 10);
        builder.AddComponentParameter(100, "GridColumns", (RenderFragment)BuildDetailColumns);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each helper call takes a starting sequence and uses offsets from it, so the starting numbers
    /// are spaced to keep ranges from overlapping. For example, the link column at 105 uses 105 to
    /// 112 and the next starts at 114. A currency column at 128 uses 128 to 133 and the next starts
    /// at 135.
    /// </summary>
    private void BuildDetailColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(101);
        builder.AddComponentParameter(102, "Field", "AA");
        builder.AddComponentParameter(103, "Title", "AA");
        builder.CloseComponent();

        AddOfeilethsLinkColumn(builder, 105, "Eponymia", "Επωνυμία", item => item.Eponymia);
        AddOfeilethsLinkColumn(builder, 114, "AFM", "ΑΦΜ", item => item.AFM);

        builder.OpenComponent<GridColumn>(123);
        builder.AddComponentParameter(124, "Title", "Πρωτ.");
        // The cell text is built only when both the protocol number and its date are present. It
        // is the number, a slash, then the date as dd/MM/yyyy. If either is missing, the cell is
        // empty.
        builder.AddComponentParameter(125, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as KatastasiMetronEispraxhsDetailDto;
            var protokolo = item.AAProtokolou != null && item.HmeromhniaProtokolou.HasValue
                ? $"{item.AAProtokolou}/{item.HmeromhniaProtokolou:dd/MM/yyyy}"
                : "";
            cell.AddContent(126, protokolo);
        }));
        builder.CloseComponent();

        AddCurrencyColumn(builder, 128, "Synolo", "Συνολικό Ποσό", item => item.Synolo.ToCurrency());
        AddCurrencyColumn(builder, 135, "Katharo", "Καθαρό Ποσό", item => item.Katharo.ToCurrency());
        AddCurrencyColumn(builder, 142, "EispraxiKatharou", "Εισπράξεις Καθαρού", item => item.EispraxiKatharou.ToCurrency());
        AddCurrencyColumn(builder, 149, "EispraxiProsafxisis", "Εισπράξεις Προσαύξησης", item => item.EispraxiProsafxisis.ToCurrency());
        AddCurrencyColumn(builder, 156, "Diagrafes", "Διαγραφές", item => item.Diagrafes.ToCurrency());
    }

    /// <summary>
    /// Renders the column value as a link to the debtor page for the row's OfeilethsID, opening in
    /// a new tab. Field is still set so the grid can sort by the underlying property while the
    /// Template controls what is shown.
    /// </summary>
    private static void AddOfeilethsLinkColumn(RenderTreeBuilder builder, int sequence, string field, string title, Func<KatastasiMetronEispraxhsDetailDto, string> text)
    {
        builder.OpenComponent<GridColumn>(sequence);
        builder.AddComponentParameter(sequence + 1, "Field", field);
        builder.AddComponentParameter(sequence + 2, "Title", title);
        builder.AddComponentParameter(sequence + 3, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as KatastasiMetronEispraxhsDetailDto;
            cell.OpenElement(sequence + 4, "a");
            // The href has no leading slash, so it resolves against the app's base address rather
            // than this page's path.
            cell.AddAttribute(sequence + 5, "href", "esoda/ofeiletes/" + item.OfeilethsID);
            cell.AddAttribute(sequence + 6, "target", "_blank");
            cell.AddContent(sequence + 7, text(item));
            cell.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The amount is formatted by the caller, here through ToCurrency, and right-aligned. Field
    /// keeps sorting on the raw property rather than the formatted text.
    /// </summary>
    private static void AddCurrencyColumn(RenderTreeBuilder builder, int sequence, string field, string title, Func<KatastasiMetronEispraxhsDetailDto, string> amount)
    {
        builder.OpenComponent<GridColumn>(sequence);
        builder.AddComponentParameter(sequence + 1, "Field", field);
        builder.AddComponentParameter(sequence + 2, "Title", title);
        builder.AddComponentParameter(sequence + 3, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
        builder.AddComponentParameter(sequence + 4, "Template", (RenderFragment<object>)(context => cell =>
        {
            // The grid passes each row as object, so it is cast back to the detail DTO before the
            // formatter is called.
            var item = context as KatastasiMetronEispraxhsDetailDto;
            cell.AddContent(sequence + 5, amount(item));
        }));
        builder.CloseComponent();
    }
}
