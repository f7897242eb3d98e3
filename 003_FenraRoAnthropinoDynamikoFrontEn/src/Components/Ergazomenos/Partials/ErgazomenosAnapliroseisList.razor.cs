/*
 * Shows a person's list of position records, fetched by employee id, as a sortable, paged Telerik
 * grid. OnParametersSetAsync loads the list into ListOfAnapliroseis, and BuildRenderTree draws the
 * grid from it by hand. AddColumn, RenderLink and RenderText are static helpers that build each
 * column and its cell markup.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.Partials;

[Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class ErgazomenosAnapliroseisList : ComponentBase
{

    [Inject]
    public AnaplirosiHttpService AnaplirosiHttpService { get; set; } = default!;

    [Parameter]
    public int ErgazomenosId { get; set; }

    public IEnumerable<ThesiErgazomenouDto>? ListOfAnapliroseis { get; set; }

    /// <summary>
    /// Runs on every parameter update, so a new ErgazomenosId triggers a fresh fetch. The previous
    /// list stays on screen until that fetch returns.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        ListOfAnapliroseis = await AnaplirosiHttpService.GetAnapliroseisErgazomenou(ErgazomenosId);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Before the first fetch completes the list is null, so nothing is rendered, not even an
        // empty grid.
        if (ListOfAnapliroseis == null)
        {
            return;
        }

        builder.OpenComponent<TelerikGrid<ThesiErgazomenouDto>>(0);
        builder.AddAttribute(1, "Data", ListOfAnapliroseis);
        builder.AddAttribute(2, "Sortable", true);
        builder.AddAttribute(3, "Pageable", true);
        builder.AddAttribute(4, "Height", "100%");
        builder.AddAttribute(5, "ScrollMode", GridScrollMode.Scrollable);
        builder.AddAttribute(6, "PageSize", 50);
        // Columns get sequence numbers 10, 20, 30 and 40, each wrapped in its own region by
        // AddColumn. This keeps them distinct even though each column reuses inner numbers 0 to 3.
        builder.AddAttribute(7, "GridColumns", (RenderFragment)(columns =>
        {
            AddColumn(columns, 10, nameof(ThesiErgazomenouDto.Monada), "Μονάδα",
                thesi => cell => RenderLink(cell, $"/Monada/{thesi.MonadaId}", "fas fa-cube", thesi.Monada));
            AddColumn(columns, 20, nameof(ThesiErgazomenouDto.Thesi), "Θέση",
                thesi => cell => RenderLink(cell, $"/Thesi/{thesi.ThesiId}", "fas fa-th", thesi.Thesi));
            AddColumn(columns, 30, nameof(ThesiErgazomenouDto.Apo), "Ημ. Απο",
                thesi => cell => RenderText(cell, thesi.Apo.ToString("dd/MM/yyyy")));
            // EosKai is nullable, so a missing end date leaves the cell empty.
            AddColumn(columns, 40, nameof(ThesiErgazomenouDto.EosKai), "Ημ. Εως",
                thesi => cell => RenderText(cell, thesi.EosKai?.ToString("dd/MM/yyyy")));
        }));
        builder.CloseComponent();
    }

    private static void AddColumn(RenderTreeBuilder builder, int sequence, string field, string title, RenderFragment<ThesiErgazomenouDto> content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", field);
        builder.AddAttribute(2, "Title", title);
        // The grid passes each row as an object, so the row is cast back to ThesiErgazomenouDto
        // before the typed template runs.
        builder.AddAttribute(3, "Template", (RenderFragment<object>)(context => content((ThesiErgazomenouDto)context)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private static void RenderLink(RenderTreeBuilder builder, string href, string icon, object? text)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-items-center");
        builder.OpenElement(2, "a");
        builder.AddAttribute(3, "href", href);
        // Each link opens its target page in a new browser tab.
        builder.AddAttribute(4, "target", "_blank");
        builder.AddAttribute(5, "class", "btn btn-primary btn-sm me-2");
        builder.AddAttribute(6, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
        // The icon class is inserted as raw markup, while the text below is added as ordinary
        // content.
        builder.AddMarkupContent(7, $"<i class=\"{icon}\"></i>");
        builder.CloseElement();
        builder.AddContent(8, text);
        builder.CloseElement();
    }

    private static void RenderText(RenderTreeBuilder builder, string? text)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-items-center");
        builder.AddContent(2, text);
        builder.CloseElement();
    }
}
