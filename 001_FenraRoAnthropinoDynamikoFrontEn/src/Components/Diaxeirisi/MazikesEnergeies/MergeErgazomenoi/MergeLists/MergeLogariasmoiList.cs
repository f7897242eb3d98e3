/*
 * Renders a bordered table that compares employee bank accounts side by side, with one column per
 * account under a header for each employee id and a checkbox per account that marks it to be kept
 * or removed. Assigning the Logariasmoi parameter rebuilds groupedLogariasmoi, which
 * BuildRenderTree then walks once per row. Toggling a checkbox changes MergeAction directly on the
 * supplied items and asks for a re-render.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists;

[Layout(typeof(LayoutChooser))]
public class MergeLogariasmoiList : ComponentBase
{
    /// <summary>
    /// The setter regroups on every assignment, so groupedLogariasmoi always matches the latest
    /// list; a null list gives an empty dictionary and a table with only row labels.
    /// </summary>
    [Parameter]
    public List<EntityInfo<ErgazomenosLogariasmosDto>> Logariasmoi
    {
        get => _logariasmoi;
        set
        {
            _logariasmoi = value;

            _BuildGroupedList();
        }
    }
    private List<EntityInfo<ErgazomenosLogariasmosDto>> _logariasmoi;

    // groupedLogariasmoi Dictionary<int, List<EntityInfo<ErgazomenosLogariasmosDto>>>
    // Key: Συγχωνευμένο Id Εργαζόμενου
    // Value: List<EntityInfo<ErgazomenosLogariasmosDto>> : Λογαριασμοί εργαζομένου
    Dictionary<int, List<EntityInfo<ErgazomenosLogariasmosDto>>> groupedLogariasmoi;

    /// <summary>
    /// Every row walks groupedLogariasmoi and each group's list in the same order, so the nth cell
    /// of each row describes the same account. Sequence numbers are fixed per source position and
    /// repeat inside the loops, as the Blazor render tree diff expects.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "table-responsive");
        builder.OpenElement(2, "table");
        builder.AddAttribute(3, "class", "table table-bordered");

        // Επικεφαλίδα ανά εργαζόμενο
        builder.OpenElement(4, "tr");
        builder.AddMarkupContent(5, "<th></th>");
        foreach (var group in groupedLogariasmoi)
        {
            builder.OpenElement(6, "th");
            builder.AddAttribute(7, "class", "border");
            // The header spans as many columns as the employee has accounts, e.g. an employee with
            // 3 accounts gets colspan 3 over their 3 account columns.
            builder.AddAttribute(8, "colspan", group.Value.Count);
            builder.AddMarkupContent(9, "Εργαζόμενος με Id ");
            builder.AddContent(10, group.Key);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(11, "\r\n        ");

        // Αρίθμηση λογαριασμών και επιλογή διατήρησης
        builder.OpenElement(12, "tr");
        builder.AddMarkupContent(13, "<th>#</th>");
        foreach (var group in groupedLogariasmoi)
        {
            // The counter starts at 1 for display and reads the item at index - 1, so numbering
            // restarts at #1 for each employee.
            for (int index = 1; index <= group.Value.Count; index++)
            {
                var item = group.Value[index - 1];

                builder.OpenElement(14, "th");
                builder.AddAttribute(15, "class", "border");
                builder.OpenElement(16, "span");
                builder.AddMarkupContent(17, "Λογαριασμός #");
                builder.AddContent(18, index);
                builder.CloseElement();
                builder.AddMarkupContent(19, "\r\n\r\n                        ");

                builder.OpenComponent<TelerikCheckBox<bool>>(20);
                builder.AddAttribute(21, "Class", "ml-2 p-0");
                // The box is ticked only for Keep; any other MergeAction shows as unticked.
                builder.AddAttribute(22, "Value", item.MergeAction == MergeAction.Keep);
                // The new bool value is ignored; the handler flips the captured item's action
                // based on its current state instead.
                builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool e) => OnMergeActionChanged(item)));
                builder.CloseComponent();

                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.AddMarkupContent(24, "\r\n        ");

        // IBAN
        builder.OpenElement(25, "tr");
        builder.AddMarkupContent(26, "<th class=\"border\" scope=\"row\">IBAN</th>");
        foreach (var group in groupedLogariasmoi)
        {
            foreach (var logariasmos in group.Value)
            {
                builder.OpenElement(27, "td");
                builder.AddAttribute(28, "class", "border");
                builder.AddContent(29, logariasmos.Entity.Iban);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.AddMarkupContent(30, "\r\n        ");

        // Από
        builder.OpenElement(31, "tr");
        builder.AddMarkupContent(32, "<th class=\"border\" scope=\"row\">Από</th>");
        foreach (var group in groupedLogariasmoi)
        {
            foreach (var logariasmos in group.Value)
            {
                builder.OpenElement(33, "td");
                builder.AddAttribute(34, "class", "border");
                // Apo is always present and shown as day/month/year.
                builder.AddContent(35, logariasmos.Entity.Apo.ToString("dd/MM/yyyy"));
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.AddMarkupContent(36, "\r\n        ");

        // Έως
        builder.OpenElement(37, "tr");
        builder.AddMarkupContent(38, "<th class=\"border\" scope=\"row\">Έως</th>");
        foreach (var group in groupedLogariasmoi)
        {
            foreach (var logariasmos in group.Value)
            {
                builder.OpenElement(39, "td");
                builder.AddAttribute(40, "class", "border");
                // Eos is nullable, so an account with no end date gets an empty cell.
                builder.AddContent(41, logariasmos.Entity.Eos?.ToString("dd/MM/yyyy"));
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// GroupBy returns the same EntityInfo objects, so the lists hold the caller's items and
    /// changes made here are visible to the parent.
    /// </summary>
    void _BuildGroupedList()
    {
        if (_logariasmoi != null)
        {
            // Groups logariasmoi by ErgazomenosId
            groupedLogariasmoi =
                _logariasmoi
                .GroupBy(l => l.Entity.ErgazomenosId)
                .ToDictionary(x => x.Key, l => l.ToList());
        }
        else
        {
            groupedLogariasmoi = new Dictionary<int, List<EntityInfo<ErgazomenosLogariasmosDto>>>();
        }
    }

    /// <summary>
    /// Keep becomes Remove and any other value becomes Keep, so a first click on an unticked item
    /// with another action sets Keep. StateHasChanged re-renders so the checkbox shows the new
    /// action.
    /// </summary>
    void OnMergeActionChanged(EntityInfo<ErgazomenosLogariasmosDto> item)
    {
        if (item.MergeAction == MergeAction.Keep)
        {
            item.MergeAction = MergeAction.Remove;
        }
        else
        {
            item.MergeAction = MergeAction.Keep;
        }

        StateHasChanged();
    }
}
