/*
 * Renders by hand, in BuildRenderTree, a table of KlimakioDto rows with their KlimakioApofasiDto
 * records, plus a confirmation dialog for deleting one record. Apofasi records whose KlimakioId
 * matches no entry in Klimakia come first as grouped rows; then every klimakio follows, either as
 * one empty row or with one row per apofasi. Create and edit only build or pass a
 * KlimakioApofasiDto to parent callbacks. Delete calls the HTTP service itself, removes the record
 * from the shared KlimakiaApofaseis list and then notifies the parent. IsInMisthodosia adds a
 * usage column, a toggle and a warning, and limits the delete, create and print buttons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Layout(typeof(LayoutChooser))]
public class KlimakiaTableMeApofaseis : ComponentBase
{
    /// <summary>
    /// Copied into every KlimakioApofasiDto that the create handlers build.
    /// </summary>
    [Parameter] public int ErgazomenosId { get; set; }

    /// <summary>
    /// Compared with each klimakio's Id, not with an apofasi Id; the matching klimakio rows get the
    /// "active-apofasi" class.
    /// </summary>
    [Parameter] public int? EnergiApofasiKlimakiouId { get; set; }

    [Parameter] public bool IsInMisthodosia { get; set; }

    /// <summary>
    /// Together with IsInMisthodosia, decides canEdit in BuildRenderTree and whether the delete
    /// button appears.
    /// </summary>
    [Parameter] public bool CanMisthodosiaEditApofaseis { get; set; }
    /// <summary>
    /// Shows the warning banner only when IsInMisthodosia is also true.
    /// </summary>
    [Parameter] public bool HasMiEnergopoiimenesApoFaseisKlimakiou { get; set; }

    [Parameter] public List<KlimakioDto> Klimakia { get; set; }

    /// <summary>
    /// This list is changed in place: OnDeleteApofasiClicked removes the deleted record from it, so
    /// the parent's list shrinks too.
    /// </summary>
    [Parameter] public List<KlimakioApofasiDto> KlimakiaApofaseis { get; set; }

    [Parameter] public EventCallback<KlimakioApofasiDto> OnCreateApofasi { get; set; }

    [Parameter] public EventCallback<KlimakioApofasiDto> OnEditApofasi { get; set; }

    [Parameter] public EventCallback<KlimakioApofasiDto> OnApofasiDeleted { get; set; }

    [Inject] private YpologismosHttpService _ypologismosHttpService { get; set; }
    [Inject] private IJSRuntime _jsRuntime { get; set; }

    /// <summary>
    /// Id waiting for confirmation. While it has a value the ConfirmationDialog is visible; it is
    /// cleared on confirm or cancel.
    /// </summary>
    public int? IdKlimakioApofasiToDelete { get; set; }
    /// <summary>
    /// Bound to the switch shown in IsInMisthodosia mode. When true, grouped rows for unknown
    /// klimakia are shown and klimakia ranked below the first one with an apofasi are hidden.
    /// </summary>
    public bool ShowApofaseisKlimakia { get; set; } = true;

    /// <summary>
    /// Recomputed on every read. It groups records by KlimakioId, with each group sorted by
    /// ImerominiaIschyos. It is null when KlimakiaApofaseis is null.
    /// </summary>
    public Dictionary<int, List<KlimakioApofasiDto>> KlimakiaApofaseisGrouped =>
        KlimakiaApofaseis?
            .GroupBy(k => k.KlimakioId)
            .ToDictionary(g => g.Key, g => g.OrderBy(k => k.ImerominiaIschyos).ToList());

    /// <summary>
    /// Runs only after the first render, so active rows are scrolled into view once and not after
    /// every re-render.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await _jsRuntime.InvokeVoidAsync("taldevelBlazor.scrollElementIntoViewByClassName", "active-apofasi");
        }
    }

    /// <summary>
    /// Used for klimakia found in Klimakia. The klimakio's own date becomes ImerominiaIschyos, and
    /// the apofasi date is the current time.
    /// </summary>
    public async Task OnCreateApofasiClicked(KlimakioDto klimakio)
    {
        var apofasi = new KlimakioApofasiDto
        {
            ErgazomenosId = ErgazomenosId,
            KlimakioId = klimakio.Id,
            ImerominiaIschyos = klimakio.ImerominiaKlimakiou,
            ImerominiaApofasis = DateTime.Now,
            KlimakioPerigrafi = klimakio.Perigrafi, 
            PinakasKlimakionPerigrafi = klimakio.PinakasKlimakion
        };

        await OnCreateApofasi.InvokeAsync(apofasi);
    }

    /// <summary>
    /// Used for grouped rows whose klimakio is missing from Klimakia, so only the id and
    /// descriptions are known. Both dates are set to the current time.
    /// </summary>
    public async Task OnCreateApofasiClicked(int klimakioId, string klimakioPerigrafi, string pinakasKlimakionPerigrafi)
    {
        var apofasi = new KlimakioApofasiDto
        {
            ErgazomenosId = ErgazomenosId,
            KlimakioId = klimakioId,
            ImerominiaIschyos = DateTime.Now,
            ImerominiaApofasis = DateTime.Now,
            KlimakioPerigrafi = klimakioPerigrafi, 
            PinakasKlimakionPerigrafi = pinakasKlimakionPerigrafi
        };

        await OnCreateApofasi.InvokeAsync(apofasi);
    }

    public async Task OnEditApofasiClicked(KlimakioApofasiDto apofasi)
    {
        await OnEditApofasi.InvokeAsync(apofasi);
    }

    /// <summary>
    /// Wired to the dialog's OnConfirm. It returns at once if the user has not chosen a record.
    /// </summary>
    public async Task OnDeleteApofasiClicked()
    {
        if (!IdKlimakioApofasiToDelete.HasValue) return;
        // The server delete is awaited first, so if it throws, the local list and the pending id
        // stay unchanged.
        await _ypologismosHttpService.DeleteKlimakioApofasi(IdKlimakioApofasiToDelete.Value);
        // apofasi is null if the id is not in the local list; Remove then returns false and the
        // parent callback receives null.
        var apofasi = KlimakiaApofaseis.FirstOrDefault(x => x.Id == IdKlimakioApofasiToDelete.Value);
        KlimakiaApofaseis.Remove(apofasi);
        // Clearing the id sets the dialog's Visible attribute to false on the next render.
        IdKlimakioApofasiToDelete = null;
        await OnApofasiDeleted.InvokeAsync(apofasi);
    }

    /// <summary>
    /// Sequence numbers are fixed per source position and repeat across loop iterations, as the
    /// Blazor diff expects. Helper methods run inside OpenRegion so their own numbering from 0 does
    /// not clash with this method's.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var culture = CultureInfo.GetCultureInfo("el-GR");
        // Outside IsInMisthodosia, editing is always allowed; inside it, only when
        // CanMisthodosiaEditApofaseis is set. This gates the create buttons.
        bool canEdit = !IsInMisthodosia || CanMisthodosiaEditApofaseis;

        if (Klimakia != null)
        {
            if (IsInMisthodosia)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "form-group d-flex");
                builder.AddMarkupContent(2, "<label class=\"mr-1\">Απόκρυψη Παλαιότερων Κλιμακίων</label>");
                builder.OpenComponent<TelerikSwitch<bool>>(3);
                builder.AddAttribute(4, "OnLabel", "Nαι");
                builder.AddAttribute(5, "OffLabel", "Oχι");
                builder.AddAttribute(6, "Value", ShowApofaseisKlimakia);
                // Assigning the field in the callback causes a re-render, because
                // EventCallback.Factory ties the callback to this component.
                builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ShowApofaseisKlimakia = value));
                builder.AddAttribute(8, "ValueExpression", (Expression<Func<bool>>)(() => ShowApofaseisKlimakia));
                builder.CloseComponent();
                builder.CloseElement();
            }

            if (IsInMisthodosia && HasMiEnergopoiimenesApoFaseisKlimakiou)
            {
                builder.AddMarkupContent(9, "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i><span>Υπάρχει Απόφαση Κλιμακίου που δεν έχει Ενεργοποιηθεί η Χρήση της στη Μισθοδοσία</span></div>");
            }

            builder.OpenElement(10, "table");
            builder.AddAttribute(11, "class", "table table-bordered table-sm");

            builder.OpenElement(12, "thead");
            builder.AddAttribute(13, "class", "thead-light");
            builder.OpenElement(14, "tr");
            // Five fixed columns, an optional usage column, then two more columns and a two-column
            // actions header. Rows fill that actions pair with the edit/delete/print cell and the
            // create cell.
            builder.AddMarkupContent(15, "<th>ΜΚ</th><th>Χρόνια</th><th>ΠΚ</th><th>Ποσό</th><th>Ημ. Απόκτησης / Ημ. Έναρξης Ισχύος</th>");
            if (IsInMisthodosia)
            {
                builder.AddMarkupContent(16, "<th>Χρήση σε Μισθοδοσία</th>");
            }
            builder.AddMarkupContent(17, "<th>Στοιχεία Απόφασης</th><th>Σχόλια</th><th colspan=\"2\">Ενέργειες</th>");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(18, "tbody");

            // Only apofasi groups whose KlimakioId is absent from Klimakia get rows here; groups
            // that match a klimakio are drawn in the loop further down.
            if (ShowApofaseisKlimakia)
            {
                foreach (var group in KlimakiaApofaseisGrouped)
                {
                    int klimakioId = group.Key;
                    // There is no KlimakioDto for these groups, so the first record supplies the
                    // description, years, table and amount shown for the whole group.
                    var protiApofasi = group.Value.FirstOrDefault();
                    string klimakioPerigrafi = protiApofasi?.KlimakioPerigrafi;
                    int? anagkaiaEti = protiApofasi?.KlimakioAnagkaiaEti;
                    string pinakasKlimakionPerigrafi = protiApofasi?.PinakasKlimakionPerigrafi;
                    // When this is null, string.Format writes an empty string into the amount
                    // cell.
                    decimal? vasikosMisthos = protiApofasi?.KlimakioVasikosMisthos;
                    int rowCount = group.Value.Count;

                    if (Klimakia.Select(ek => ek.Id).Contains(klimakioId)) continue;

                    for (int m = 0; m < group.Value.Count; m++)
                    {
                        var klimakioApofasi = group.Value[m];

                        builder.OpenElement(19, "tr");
                        // Only the first row emits the four klimakio cells, which span rowCount
                        // rows. Later rows start directly with the date cell.
                        if (m == 0)
                        {
                            builder.OpenRegion(20);
                            RenderKlimakioCells(builder, rowCount, klimakioPerigrafi, anagkaiaEti, pinakasKlimakionPerigrafi,
                                string.Format(culture, "{0:C}", vasikosMisthos));
                            builder.CloseRegion();
                        }

                        builder.OpenElement(21, "td");
                        builder.AddContent(22, klimakioApofasi.ImerominiaIschyos.ToShortDateString());
                        builder.CloseElement();

                        builder.OpenRegion(23);
                        // true opens the print link in a new tab for these grouped rows.
                        RenderApofasiCells(builder, klimakioApofasi, true);
                        builder.CloseRegion();

                        // The create cell also spans every row of the group, so only the first row
                        // emits it.
                        if (m == 0 && canEdit)
                        {
                            builder.OpenRegion(24);
                            RenderCreateApofasiCell(builder, rowCount,
                                () => OnCreateApofasiClicked(klimakioId, klimakioPerigrafi, pinakasKlimakionPerigrafi));
                            builder.CloseRegion();
                        }
                        builder.CloseElement();
                    }
                }
            }

            // Takes the klimakio with the fewest AnagkaiaEti among those with at least one
            // apofasi. It serves as the cut-off for hiding lower klimakia.
            var protoKlimakioMeApofasi = Klimakia
                .OrderBy(k => k.AnagkaiaEti)
                .FirstOrDefault(k => KlimakiaApofaseis.Any(ka => ka.KlimakioId == k.Id));

            foreach (var klimakio in Klimakia)
            {
                // Records keep their list order here; they are not sorted by ImerominiaIschyos as
                // the grouped ones are.
                var apofaseis = KlimakiaApofaseis.Where(a => a.KlimakioId == klimakio.Id).ToList();
                bool hasApofaseis = apofaseis.Any();
                bool isActive = EnergiApofasiKlimakiouId.HasValue && EnergiApofasiKlimakiouId.Value == klimakio.Id;
                // The amount depends on the klimakio's date, not on the dates of its apofasi
                // records.
                decimal vasikosMisthos = GetVasikosMisthos(klimakio);

                // Skips klimakia ranked below the cut-off. For example, with a cut-off at 6 years,
                // a klimakio with 4 years is hidden and one with 6 is shown. If no klimakio has an
                // apofasi, the lifted comparison with null is false, so every klimakio is skipped
                // in this mode.
                if (ShowApofaseisKlimakia && IsInMisthodosia && !(klimakio.AnagkaiaEti >= protoKlimakioMeApofasi?.AnagkaiaEti))
                    continue;

                // A DateTime left at its default value is shown as "-".
                string imerominiaKlimakiou = klimakio.ImerominiaKlimakiou != default(DateTime)
                    ? klimakio.ImerominiaKlimakiou.ToShortDateString()
                    : "-";

                if (!hasApofaseis)
                {
                    builder.OpenElement(30, "tr");
                    builder.AddAttribute(31, "class", isActive ? "bg-success active-apofasi" : "");
                    builder.OpenElement(32, "td");
                    builder.AddContent(33, klimakio.Perigrafi);
                    builder.CloseElement();
                    builder.OpenElement(34, "td");
                    // A negative AnagkaiaEti is displayed as "-".
                    builder.AddContent(35, klimakio.AnagkaiaEti >= 0 ? klimakio.AnagkaiaEti : "-");
                    builder.CloseElement();
                    builder.OpenElement(36, "td");
                    builder.AddContent(37, klimakio.PinakasKlimakion);
                    builder.CloseElement();
                    builder.OpenElement(38, "td");
                    builder.AddContent(39, string.Format(culture, "{0:C}", vasikosMisthos));
                    builder.CloseElement();
                    builder.OpenElement(40, "td");
                    builder.AddContent(41, imerominiaKlimakiou);
                    builder.CloseElement();
                    if (IsInMisthodosia)
                    {
                        builder.AddMarkupContent(42, "<td class=\"text-center\"><span> - </span></td>");
                    }
                    // Empty cells for the apofasi details and the comment keep the columns aligned
                    // with the header.
                    builder.AddMarkupContent(43, "<td></td><td style=\"max-width: 220px;\"></td>");
                    // Without edit rights, the row gets no actions cell at all.
                    if (canEdit)
                    {
                        builder.OpenElement(44, "td");
                        builder.AddAttribute(45, "colspan", "2");
                        builder.OpenElement(46, "div");
                        builder.AddAttribute(47, "class", "d-flex");
                        builder.OpenElement(48, "button");
                        builder.AddAttribute(49, "class", "btn btn-primary m-0 w-100");
                        builder.AddAttribute(50, "type", "button");
                        builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnCreateApofasiClicked(klimakio)));
                        builder.AddMarkupContent(52, "<i class=\"fas fa-plus\"></i>");
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                else
                {
                    for (int i = 0; i < apofaseis.Count; i++)
                    {
                        var klimakioApofasi = apofaseis[i];

                        builder.OpenElement(60, "tr");
                        // The active highlight goes on every row of the klimakio, so all its
                        // apofasi rows are marked.
                        builder.AddAttribute(61, "class", isActive ? "bg-success active-apofasi" : "");
                        if (i == 0)
                        {
                            builder.OpenRegion(62);
                            RenderKlimakioCells(builder, apofaseis.Count, klimakio.Perigrafi, klimakio.AnagkaiaEti, klimakio.PinakasKlimakion,
                                string.Format(culture, "{0:C}", vasikosMisthos));
                            builder.CloseRegion();
                        }

                        // Shows the klimakio date, a large slash, then this record's
                        // ImerominiaIschyos.
                        builder.OpenElement(63, "td");
                        builder.AddContent(64, imerominiaKlimakiou);
                        builder.AddMarkupContent(65, "<span style=\"font-weight: bold; font-size: 22px; margin: 0 5px;\">/</span>");
                        builder.AddContent(66, klimakioApofasi.ImerominiaIschyos.ToShortDateString());
                        builder.CloseElement();

                        builder.OpenRegion(67);
                        // false keeps the print link in the same tab for rows of known klimakia.
                        RenderApofasiCells(builder, klimakioApofasi, false);
                        builder.CloseRegion();

                        if (i == 0 && canEdit)
                        {
                            builder.OpenRegion(68);
                            RenderCreateApofasiCell(builder, apofaseis.Count, () => OnCreateApofasiClicked(klimakio));
                            builder.CloseRegion();
                        }
                        builder.CloseElement();
                    }
                }
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        // Emitted even when Klimakia is null, so a pending delete can still be confirmed.
        builder.OpenComponent<ConfirmationDialog>(70);
        builder.AddAttribute(71, "OnConfirm", EventCallback.Factory.Create(this, OnDeleteApofasiClicked));
        builder.AddAttribute(72, "Visible", IdKlimakioApofasiToDelete.HasValue);
        // Cancel only clears the pending id, which hides the dialog.
        builder.AddAttribute(73, "OnCancel", EventCallback.Factory.Create(this, () => IdKlimakioApofasiToDelete = null));
        builder.AddAttribute(74, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Απόφαση;");
        builder.AddAttribute(75, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Picks the first salary entry whose range holds ImerominiaKlimakiou, with ImerominiaApo as an
    /// inclusive start and ImerominiaEos as an inclusive end or no end. For example, an entry
    /// starting before that date with no end matches. If no entry matches, it falls back to the
    /// klimakio's own VasikosMisthos.
    /// </summary>
    private static decimal GetVasikosMisthos(KlimakioDto klimakio)
    {
        return klimakio.KlimakioVasikoiMisthoi
                   .FirstOrDefault(kvm => kvm.ImerominiaApo <= klimakio.ImerominiaKlimakiou
                                          && (!kvm.ImerominiaEos.HasValue || kvm.ImerominiaEos.Value >= klimakio.ImerominiaKlimakiou))
                   ?.VasikosMisthos
               ?? klimakio.VasikosMisthos;
    }

    /// <summary>
    /// Writes the four leading klimakio cells, each spanning rowCount rows. It is called only for
    /// the first row of a group.
    /// </summary>
    private static void RenderKlimakioCells(RenderTreeBuilder builder, int rowCount, string perigrafi, int? anagkaiaEti,
        string pinakasKlimakion, string poso)
    {
        builder.OpenElement(0, "td");
        builder.AddAttribute(1, "rowspan", rowCount);
        builder.AddContent(2, perigrafi);
        builder.CloseElement();
        builder.OpenElement(3, "td");
        builder.AddAttribute(4, "rowspan", rowCount);
        // A null or negative value is written as "-", because a lifted comparison with null is
        // false.
        builder.AddContent(5, anagkaiaEti >= 0 ? anagkaiaEti : "-");
        builder.CloseElement();
        builder.OpenElement(6, "td");
        builder.AddAttribute(7, "rowspan", rowCount);
        builder.AddContent(8, pinakasKlimakion);
        builder.CloseElement();
        builder.OpenElement(9, "td");
        builder.AddAttribute(10, "rowspan", rowCount);
        builder.AddContent(11, poso);
        builder.CloseElement();
    }

    /// <summary>
    /// Writes the optional usage cell, the apofasi details cell, the comment cell and the actions
    /// cell for one record.
    /// </summary>
    private void RenderApofasiCells(RenderTreeBuilder builder, KlimakioApofasiDto klimakioApofasi, bool printInNewTab)
    {
        if (IsInMisthodosia)
        {
            builder.OpenElement(0, "td");
            builder.AddAttribute(1, "class", "text-center");
            // Fixed icon markup is cast to MarkupString so it renders as HTML rather than escaped
            // text.
            builder.AddContent(2, (MarkupString)(klimakioApofasi.ChrisiStiMisthodosia
                ? "<i class='fas fa-check text-success'></i>"
                : "<i class='fas fa-times text-danger'></i>"));
            builder.CloseElement();
        }

        builder.OpenElement(3, "td");
        builder.AddMarkupContent(4, "<span>Ημ. Απόφασης: </span> ");
        builder.OpenElement(5, "b");
        builder.AddContent(6, klimakioApofasi.ImerominiaApofasis.ToShortDateString());
        builder.CloseElement();
        builder.AddMarkupContent(7, "<br>");
        builder.AddMarkupContent(8, "<span>Αρ. Απόφασης: </span> ");
        builder.OpenElement(9, "b");
        builder.AddContent(10, klimakioApofasi.ApofasiArithmos);
        builder.CloseElement();
        if (klimakioApofasi.ProtokolloImerominia.HasValue)
        {
            builder.AddMarkupContent(11, "<br>");
            builder.AddMarkupContent(12, "<span>Ημ. Πρωτ. Απόφασης: </span> ");
            builder.OpenElement(13, "b");
            builder.AddContent(14, klimakioApofasi.ProtokolloImerominia?.ToShortDateString());
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(klimakioApofasi.ProtokolloArithmos))
        {
            builder.AddMarkupContent(15, "<br>");
            builder.AddMarkupContent(16, "<span>Αρ. Πρωτ. Απόφασης: </span> ");
            builder.OpenElement(17, "b");
            builder.AddContent(18, klimakioApofasi.ProtokolloArithmos);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(19, "td");
        builder.AddAttribute(20, "style", "max-width: 220px;");
        // The comment is passed with a limit of 60 to the UI helper, and the cell is capped at
        // 220px wide.
        builder.AddContent(21, UIUtils.EndWithThreeDotsWhenLengthGreatherThan(klimakioApofasi?.Scholio, 60));
        builder.CloseElement();

        builder.OpenElement(22, "td");
        builder.AddAttribute(23, "style", "width: 130px;");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "d-flex align-items-center justify-content-center");

        builder.OpenElement(26, "button");
        builder.AddAttribute(27, "class", "btn btn-primary m-0");
        builder.AddAttribute(28, "type", "button");
        // The edit button is always rendered, whatever the mode.
        builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditApofasiClicked(klimakioApofasi)));
        builder.AddMarkupContent(30, "<i class=\"fas fa-edit\"></i>");
        builder.CloseElement();

        // Same condition as canEdit in BuildRenderTree; the delete button only sets the pending
        // id, and the dialog performs the deletion.
        if (!IsInMisthodosia || CanMisthodosiaEditApofaseis)
        {
            builder.OpenElement(31, "button");
            builder.AddAttribute(32, "class", "btn btn-danger m-0 ml-1");
            builder.AddAttribute(33, "type", "button");
            builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdKlimakioApofasiToDelete = klimakioApofasi.Id));
            builder.AddMarkupContent(35, "<i class=\"fas fa-trash-alt\"></i>");
            builder.CloseElement();
        }

        // The print link is offered only outside IsInMisthodosia and points at a report for this
        // record's Id.
        if (!IsInMisthodosia)
        {
            builder.OpenElement(36, "a");
            builder.AddAttribute(37, "class", "btn btn-primary m-0 ml-1");
            builder.AddAttribute(38, "href", $"/ProsopikoViewReports/ApofasiMKAtomikiReport/{klimakioApofasi.Id}");
            if (printInNewTab)
            {
                builder.AddAttribute(39, "target", "_blank");
            }
            builder.AddMarkupContent(40, "<i class=\"fas fa-print\"></i>");
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Writes the second cell of the actions pair, spanning rowCount rows. onCreate is wrapped in
    /// an EventCallback so clicking it re-renders this component.
    /// </summary>
    private void RenderCreateApofasiCell(RenderTreeBuilder builder, int rowCount, Func<Task> onCreate)
    {
        builder.OpenElement(0, "td");
        builder.AddAttribute(1, "style", "width: 40px;");
        builder.AddAttribute(2, "rowspan", rowCount);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "d-flex");
        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "class", "btn btn-primary m-0");
        builder.AddAttribute(7, "type", "button");
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onCreate));
        builder.AddMarkupContent(9, "<i class=\"fas fa-plus\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
