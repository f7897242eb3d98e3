/*
 * Collects the shared details of a stage decision (date, number, protocol data, comment) and a
 * per-employee list, then submits one mass request for a calculation. On initialization it sends
 * the selected employee ids to the server, marks the employees the server does not return with an
 * error text, and loads the reason options for the grid combo boxes. The form fields and the grid
 * cells write straight into `Request` and the row DTOs through their bindings. On execution, only
 * rows without an error are copied into `Request` and posted, after which the parent is notified
 * through `ActionCompleted`.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

/// <summary>
/// The layout is chosen by `LayoutChooser`, even when the component is used inside another page.
/// </summary>
[Layout(typeof(LayoutChooser))]
public class MassCreateApofasiKlimakiou : ComponentBase
{

    [Parameter]
    public int YpologismosId { get; set; }

    [Parameter]
    public IEnumerable<YpologismosProsopikouErgazomenosListDto> SelectedErgazomenoi { get; set; }
          
    /// <summary>
    /// The initializer only makes sure rendering never meets a null request; `OnInitializedAsync`
    /// replaces it with one that carries `YpologismosId`.
    /// </summary>
    public MassApofaseisMeErgazomenousRequest Request { get; set; } = new MassApofaseisMeErgazomenousRequest();

    /// <summary>
    /// Backs the grid and holds one row per selected employee, including rejected ones; rejected
    /// rows are filtered out only at submit time.
    /// </summary>
    public ObservableCollection<ErgazomenosApofasiDto> SelectedErgazomenoiObservable { get; set; } = new();

    [Parameter]
    public EventCallback ActionCompleted { get; set; }

    [Inject]
    public YpologismosHttpService YpologismosHttpService { get; set; }

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    /// <summary>
    /// Error toasts are shown through this when nothing can be submitted.
    /// </summary>
    [Inject]
    public IToaster _toaster { get; set; }

    /// <summary>
    /// Passed to `EgLoader` on every render, so setting it before an `await` shows the loader while
    /// the call is pending.
    /// </summary>
    public bool IsLoading { get; set; }

    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;

        // A new request is built here because parameters are set by this point, while the property
        // initializer ran before `YpologismosId` had its value.
        Request = new MassApofaseisMeErgazomenousRequest()
        {
            YpologismosId = YpologismosId
        };

        // A null or empty selection skips the server check, so the grid stays empty and
        // `Request.ErgazomenoiApofaseis` is left unset.
        if (SelectedErgazomenoi?.Any() ?? false)
        {
            // This first list carries ids only and is used to ask the server which employees
            // qualify. It is overwritten at submit time with the full rows.
            Request.ErgazomenoiApofaseis = SelectedErgazomenoi.Select(e => new ErgazomenosApofasiDto
            {
                ErgazomenosId = e.ErgazomenosId,
            }).ToList();

            var apofasiKlimakiou = await YpologismosHttpService.GetErgazomenousGiaApofasiKlimakiouYpologismou(Request);
            // A second pass builds the display rows in the order of the parent's selection, not
            // the order of the server's answer.
            var lstLog = new List<ErgazomenosApofasiDto>();

            foreach (var sel in SelectedErgazomenoi)
            {
                var ergAp = new ErgazomenosApofasiDto
                {
                    ErgazomenosId = sel.ErgazomenosId,
                    ErgazomenosFullName = sel.Eponimo + " " + sel.Onoma
                };

                // The rule for each row is membership in the server's reply. For example, if
                // employees 5 and 9 are selected and the reply holds only 9, row 5 gets the error
                // text and no reason. Row 9 keeps its own `LogosApoktisisKlimakiou`, or falls back
                // to `FysikiEkseliksi` when that is null.
                if (!apofasiKlimakiou.Any(e => e.ErgazomenosId == sel.ErgazomenosId))
                    ergAp.ErrorMessage = "Δεν είναι διαθέσιμος για Δημιουργία Απόφασης Κλιμακίου";
                else
                    ergAp.LogosApoktisis = sel.LogosApoktisisKlimakiou ?? LogosApoktisisKlimakiouVathmou.FysikiEkseliksi;

                lstLog.Add(ergAp);
            }

            // The collection is replaced as a whole rather than filled in place, and the grid
            // receives the new instance on the next render.
            SelectedErgazomenoiObservable = new ObservableCollection<ErgazomenosApofasiDto>(lstLog);
        }

        // The reason options load even when nothing is selected. The combo boxes in the grid read
        // this list as their `Data`.
        LogoiApoktisisPairs = await PairsHttpService.GetEnumPairs(nameof(LogosApoktisisKlimakiouVathmou));

        IsLoading = false;
    }

    /// <summary>
    /// Starts at the same default reason that rows without their own reason receive.
    /// </summary>
    public int SelectedLogosApoktisisMazikos { get; set; } = (int)LogosApoktisisKlimakiouVathmou.FysikiEkseliksi;

    public List<Pair<int, string>> LogoiApoktisisPairs { get; set; }

    /// <summary>
    /// Writes the chosen reason into `LogosApoktisisInt` of every row, error rows included. Those
    /// rows are still dropped at submit time by the `ErrorMessage` filter.
    /// </summary>
    private void OnMassLogosApoktisisChanged(int selectedMassLogos)
    {
        SelectedLogosApoktisisMazikos = selectedMassLogos;
        
        foreach (var sel in SelectedErgazomenoiObservable)
        {
            sel.LogosApoktisisInt = SelectedLogosApoktisisMazikos;
        }
    }

    private async Task OnExecuteApofasiKlimakiou()
    {
        // The query is deferred. It is evaluated by `Any()` and again by `ToList()`, so reason or
        // comment edits made in the grid before the click are included.
        var correctErgazomenoi = SelectedErgazomenoiObservable.Where(s => string.IsNullOrWhiteSpace(s.ErrorMessage));

        // If every row was rejected, or the grid is empty, a toast is shown and no request is
        // sent.
        if (!correctErgazomenoi.Any())
        {
            _toaster.Error("Δεν υπάρχουν κατάλληλοι Εργαζόμενοι για τη Δημιουργία Απόφασης");
            return;
        }

        IsLoading = true;

        Request.ErgazomenoiApofaseis = correctErgazomenoi.ToList();

        // If this call throws, the lines below do not run, so the loader stays visible and the
        // parent is not notified.
        await YpologismosHttpService.CreateMassApofaseisKlimakionMeErgazomenous(Request);

        IsLoading = false;

        // Lets the parent react once the decisions are created, for example by closing or
        // refreshing.
        await ActionCompleted.InvokeAsync();
    }

    /// <summary>
    /// The sequence numbers passed to the builder must stay fixed for each call site, because
    /// Blazor's diffing matches frames by them across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");

        builder.OpenComponent<EgLoader>(1);
        builder.AddAttribute(2, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<EgFieldSet>(4);
        builder.AddAttribute(5, "Label", "Στοιχεία Απόφασης");
        builder.AddAttribute(6, "Content", (RenderFragment)(content =>
        {
            content.OpenElement(7, "div");
            content.AddAttribute(8, "class", "form-group row");

            content.OpenElement(9, "div");
            content.AddAttribute(10, "class", "col-md-6");
            content.AddMarkupContent(11, "<label>Ημ. Απόφασης</label>");
            // The value is bound to `Request.ImerominiaApofasis` through `Value`, `ValueChanged`
            // and `ValueExpression`, which together act as a two-way binding.
            content.OpenComponent<TelerikDatePicker<DateTime>>(12);
            content.AddAttribute(13, "Class", "form-control");
            content.AddAttribute(14, "Value", Request.ImerominiaApofasis);
            content.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Request.ImerominiaApofasis = value));
            content.AddAttribute(16, "ValueExpression", (Expression<Func<DateTime>>)(() => Request.ImerominiaApofasis));
            content.CloseComponent();
            content.CloseElement();

            content.OpenElement(18, "div");
            content.AddAttribute(19, "class", "col-md-6");
            content.AddMarkupContent(20, "<label>Αρ. Απόφασης</label>");
            content.OpenElement(21, "input");
            content.AddAttribute(22, "class", "form-control");
            content.AddAttribute(23, "value", BindConverter.FormatValue(Request.ApofasiArithmos));
            // The binder converts the input string and writes it into `Request.ApofasiArithmos` on
            // the change event, not on each keystroke.
            content.AddAttribute(24, "onchange", EventCallback.Factory.CreateBinder(this, value => Request.ApofasiArithmos = value, Request.ApofasiArithmos));
            // Tells the renderer that `onchange` updates `value`, so a re-render does not
            // overwrite what the user just typed.
            content.SetUpdatesAttributeName("value");
            content.CloseElement();
            content.CloseElement();

            content.CloseElement();

            content.OpenElement(26, "div");
            content.AddAttribute(27, "class", "form-group row");

            content.OpenElement(28, "div");
            content.AddAttribute(29, "class", "col-md-2 d-flex flex-column");
            content.AddMarkupContent(30, "<label>Αυτόματη Πρωτοκόλληση</label>");
            content.OpenComponent<TelerikSwitch<bool>>(31);
            content.AddAttribute(32, "Value", Request.AftomatiProtokollisi);
            content.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Request.AftomatiProtokollisi = value));
            content.AddAttribute(34, "ValueExpression", (Expression<Func<bool>>)(() => Request.AftomatiProtokollisi));
            content.CloseComponent();
            content.CloseElement();

            content.OpenElement(36, "div");
            content.AddAttribute(37, "class", "col-md-5");
            content.AddMarkupContent(38, "<label>Ημ. Πρωτ. Απόφασης</label>");
            content.OpenComponent<TelerikDatePicker<DateTime?>>(39);
            content.AddAttribute(40, "Class", "form-control");
            // While automatic protocol numbering is switched on, the protocol date and number
            // cannot be edited. Values already entered stay in the request.
            content.AddAttribute(41, "Enabled", !Request.AftomatiProtokollisi);
            content.AddAttribute(42, "Value", Request.ProtokolloImerominia);
            content.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Request.ProtokolloImerominia = value));
            content.AddAttribute(44, "ValueExpression", (Expression<Func<DateTime?>>)(() => Request.ProtokolloImerominia));
            content.CloseComponent();
            content.CloseElement();

            content.OpenElement(46, "div");
            content.AddAttribute(47, "class", "col-md-5");
            content.AddMarkupContent(48, "<label>Αρ. Πρωτ. Απόφασης</label>");
            content.OpenElement(49, "div");
            content.AddAttribute(50, "class", "input-group mb-0");
            content.OpenElement(51, "input");
            content.AddAttribute(52, "class", "form-control");
            // This uses the HTML `disabled` attribute, unlike the date picker's `Enabled`
            // parameter, so its value is the inverse of the one passed there.
            content.AddAttribute(53, "disabled", Request.AftomatiProtokollisi);
            content.AddAttribute(54, "value", BindConverter.FormatValue(Request.ProtokolloArithmos));
            content.AddAttribute(55, "onchange", EventCallback.Factory.CreateBinder(this, value => Request.ProtokolloArithmos = value, Request.ProtokolloArithmos));
            content.SetUpdatesAttributeName("value");
            content.CloseElement();
            content.CloseElement();
            content.CloseElement();

            content.CloseElement();

            content.OpenElement(57, "div");
            content.AddAttribute(58, "class", "form-group row");
            content.OpenElement(59, "div");
            content.AddAttribute(60, "class", "col-md-12");
            content.AddMarkupContent(61, "<label>Σχόλια</label>");
            content.OpenElement(62, "textarea");
            content.AddAttribute(63, "type", "text");
            content.AddAttribute(64, "class", "form-control");
            content.AddAttribute(65, "value", BindConverter.FormatValue(Request.Scholio));
            content.AddAttribute(66, "onchange", EventCallback.Factory.CreateBinder(this, value => Request.Scholio = value, Request.Scholio));
            content.SetUpdatesAttributeName("value");
            content.CloseElement();
            content.CloseElement();
            content.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenElement(68, "div");
        builder.AddAttribute(69, "class", "card my-0");
        builder.AddMarkupContent(70, "<div class=\"card-header gradient-header d-flex align-items-center justify-content-between\"><h6 class=\"card-title\"><i class=\"fas fa-users mr-1\"></i> Εργαζόμενοι Απόφασης\r\n            </h6></div>");

        builder.OpenElement(71, "div");
        builder.AddAttribute(72, "class", "card-body border");
        builder.OpenComponent<EgDataTable<ErgazomenosApofasiDto>>(73);
        // The grid shows the in-memory observable collection instead of fetching pages itself.
        builder.AddAttribute(74, "GetDataFromBackend", false);
        builder.AddAttribute(75, "GridObservableData", SelectedErgazomenoiObservable);
        builder.AddAttribute(76, "GridColumnsFragment", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(77);
            columns.AddAttribute(78, "Field", "ErgazomenosFullName");
            columns.AddAttribute(79, "Title", "Εργαζόμενος");
            columns.AddAttribute(80, "Template", (RenderFragment<object>)(context => cell =>
            {
                // Grid templates receive the row as `object`, so it is cast back to the DTO type
                // here.
                var ergazomenos = context as ErgazomenosApofasiDto;
                cell.OpenComponent<ErgazomenosNavigation>(81);
                cell.AddAttribute(82, "ErgazomenosId", (int?)ergazomenos.ErgazomenosId);
                cell.AddAttribute(83, "Text", ergazomenos.ErgazomenosFullName);
                cell.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(85);
            columns.AddAttribute(86, "Field", "LogosApoktisis");
            columns.AddAttribute(87, "Title", "Λόγος Απόκτησης");
            columns.AddAttribute(88, "Template", (RenderFragment<object>)(context => cell =>
            {
                var itm = context as ErgazomenosApofasiDto;
                // A reason is only set on rows the server accepted, so rejected rows show a dash
                // instead of a combo box.
                if (itm.LogosApoktisis.HasValue)
                {
                    // The combo box binds the row's `LogosApoktisisInt` to the `Key` of the pairs
                    // and displays their `Value`. Because `AllowCustom` is false, only listed
                    // reasons can be chosen.
                    cell.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(89);
                    cell.AddAttribute(90, "Class", "w-100");
                    cell.AddAttribute(91, "FilterOperator", StringFilterOperator.Contains);
                    cell.AddAttribute(92, "Filterable", true);
                    cell.AddAttribute(93, "Data", LogoiApoktisisPairs);
                    cell.AddAttribute(94, "ValueField", "Key");
                    cell.AddAttribute(95, "TextField", "Value");
                    cell.AddAttribute(96, "AllowCustom", false);
                    cell.AddAttribute(97, "Placeholder", "Επιλογή...");
                    cell.AddAttribute(98, "Value", itm.LogosApoktisisInt);
                    // Writes directly into the row object, which is the same instance that is
                    // later copied into `Request` at submit.
                    cell.AddAttribute(99, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => itm.LogosApoktisisInt = value));
                    cell.AddAttribute(100, "ValueExpression", (Expression<Func<int?>>)(() => itm.LogosApoktisisInt));
                    cell.CloseComponent();
                    return;
                }

                cell.AddMarkupContent(101, "<span class=\"text-center\"> - </span>");
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(103);
            columns.AddAttribute(104, "Field", "Scholio");
            columns.AddAttribute(105, "Title", "Σχόλια");
            columns.AddAttribute(106, "Template", (RenderFragment<object>)(context => cell =>
            {
                var itm = context as ErgazomenosApofasiDto;
                // Rejected rows show their error text in the comment column instead of an input,
                // so no per-row comment can be entered for them.
                if (!string.IsNullOrEmpty(itm.ErrorMessage))
                {
                    cell.OpenElement(107, "span");
                    cell.AddAttribute(108, "class", "text-left");
                    cell.AddContent(109, itm.ErrorMessage);
                    cell.CloseElement();
                    return;
                }

                cell.OpenElement(110, "input");
                cell.AddAttribute(111, "type", "text");
                cell.AddAttribute(112, "class", "form-control w-100");
                cell.AddAttribute(113, "value", BindConverter.FormatValue(itm.Scholio));
                // The per-row comment is stored on the DTO and travels with the row in
                // `Request.ErgazomenoiApofaseis`.
                cell.AddAttribute(114, "onchange", EventCallback.Factory.CreateBinder(this, value => itm.Scholio = value, itm.Scholio));
                cell.SetUpdatesAttributeName("value");
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(116, "div");
        builder.AddAttribute(117, "class", "card-body d-flex align-items-center justify-content-center");
        builder.OpenElement(118, "button");
        builder.AddAttribute(119, "class", "btn btn-primary mb-0");
        builder.AddAttribute(120, "type", "button");
        // The button calls `OnExecuteApofasiKlimakiou`. Because the callback is created with
        // `this` as receiver, the component re-renders after the task completes.
        builder.AddAttribute(121, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnExecuteApofasiKlimakiou));
        builder.AddMarkupContent(122, "<i class=\"fas fa-bolt\"></i> ΕΚΤΕΛΕΣΗ\r\n            ");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }
}
