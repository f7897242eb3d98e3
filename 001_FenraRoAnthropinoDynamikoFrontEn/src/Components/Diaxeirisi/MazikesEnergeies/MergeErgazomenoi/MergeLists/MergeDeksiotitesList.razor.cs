/*
 * Lays out the skills of several employee records side by side in one table, so the user can mark
 * which skills to keep when the records are merged. Setting Deksiotites regroups the list by
 * ErgazomenosId into groupedDeksiotites, and the render pass reads only that dictionary. Every
 * table row walks the same groups and items in the same order, so cells line up under their
 * headers. The first header row labels each employee across as many columns as it has skills, and
 * the second numbers the skills and holds a keep checkbox. The remaining rows show description,
 * comments and three dates.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System.Linq;
using System.Collections.Generic;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists;

[Layout(typeof(LayoutChooser))]
public class MergeDeksiotitesList : ComponentBase
{
    /// <summary>
    /// Backing field for Deksiotites. Regrouping is triggered from the parameter setter, so it runs
    /// each time the parent assigns the parameter.
    /// </summary>
    private List<EntityInfo<ErgazomenosDeksiotitaDto>> _deksiotites;

    [Parameter]
    public List<EntityInfo<ErgazomenosDeksiotitaDto>> Deksiotites
    {
        get => _deksiotites;
        set
        {
            _deksiotites = value;
            _BuildGroupedList();
        }
    }

    /// <summary>
    /// Keyed by ErgazomenosId; each value holds that employee's skills in input order. GroupBy
    /// keeps the order in which keys first appear.
    /// </summary>
    Dictionary<int, List<EntityInfo<ErgazomenosDeksiotitaDto>>> groupedDeksiotites;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "table-responsive");
        builder.OpenElement(2, "table");
        builder.AddAttribute(3, "class", "table table-bordered");

        builder.OpenElement(4, "tr");
        builder.AddMarkupContent(5, "<th></th>");
        // Example: employee 3 with two skills and employee 8 with one give an empty corner cell,
        // then a cell spanning 2 columns for Id 3 and one spanning 1 for Id 8.
        foreach (var group in groupedDeksiotites)
        {
            builder.OpenElement(6, "th");
            builder.AddAttribute(7, "class", "border");
            builder.AddAttribute(8, "colspan", group.Value.Count);
            builder.AddMarkupContent(9, "Εργαζόμενος με Id ");
            builder.AddContent(10, group.Key);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(12, "tr");
        builder.AddMarkupContent(13, "<th>#</th>");
        foreach (var group in groupedDeksiotites)
        {
            // index starts at 1 so the labels are 1-based, and the item is read at index - 1.
            // Numbering restarts for each employee.
            for (int index = 1; index <= group.Value.Count(); index++)
            {
                var item = group.Value[index - 1];

                builder.OpenElement(14, "th");
                builder.AddAttribute(15, "class", "border");
                builder.OpenElement(16, "span");
                builder.AddMarkupContent(17, "Δεξιότητα #");
                builder.AddContent(18, index);
                builder.CloseElement();

                builder.OpenComponent<TelerikCheckBox<bool>>(20);
                builder.AddAttribute(21, "Class", "ml-2 p-0");
                // The box is ticked only when MergeAction is Keep; any other value shows it
                // unticked.
                builder.AddAttribute(22, "Value", item.MergeAction == MergeAction.Keep);
                // The bool passed by the checkbox is ignored. OnMergeActionChanged flips the
                // item's current action, which is the same state the box displays.
                builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, e => OnMergeActionChanged(item)));
                builder.CloseComponent();

                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.OpenElement(25, "tr");
        builder.AddMarkupContent(26, "<th class=\"border\" scope=\"row\">Περιγραφή</th>");
        foreach (var group in groupedDeksiotites)
        {
            foreach (var item in group.Value)
            {
                builder.OpenElement(27, "td");
                builder.AddAttribute(28, "class", "border");
                builder.AddContent(29, item.Entity.Perigrafi);
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.OpenElement(31, "tr");
        builder.AddMarkupContent(32, "<th class=\"border\" scope=\"row\">Σχόλια</th>");
        foreach (var group in groupedDeksiotites)
        {
            foreach (var item in group.Value)
            {
                builder.OpenElement(33, "td");
                builder.AddAttribute(34, "class", "border");
                builder.AddContent(35, item.Entity.Scholia);
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.OpenElement(37, "tr");
        builder.AddMarkupContent(38, "<th class=\"border\" scope=\"row\">Ημ. Απόκτησης</th>");
        foreach (var group in groupedDeksiotites)
        {
            foreach (var item in group.Value)
            {
                builder.OpenElement(39, "td");
                builder.AddAttribute(40, "class", "border");
                // Custom format: the slashes are replaced by the current culture's date separator.
                builder.AddContent(41, item.Entity.ImerominiaApoktisis.ToString("dd/MM/yyyy"));
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.OpenElement(43, "tr");
        builder.AddMarkupContent(44, "<th class=\"border\" scope=\"row\">Ημ. Κατάθεσης</th>");
        foreach (var group in groupedDeksiotites)
        {
            foreach (var item in group.Value)
            {
                builder.OpenElement(45, "td");
                builder.AddAttribute(46, "class", "border");
                builder.AddContent(47, item.Entity.ImerominiaKatathesis.ToString("dd/MM/yyyy"));
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.OpenElement(49, "tr");
        builder.AddMarkupContent(50, "<th class=\"border\" scope=\"row\">Ημ. Αναγνώρισης</th>");
        foreach (var group in groupedDeksiotites)
        {
            foreach (var item in group.Value)
            {
                builder.OpenElement(51, "td");
                builder.AddAttribute(52, "class", "border");
                // The recognition date is nullable, and a null date gives null content, leaving
                // the cell empty.
                builder.AddContent(53, item.Entity.ImerominiaAnagnorisis?.ToString("dd/MM/yyyy"));
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// A null list gives an empty dictionary, so the table then renders only its row labels.
    /// </summary>
    private void _BuildGroupedList()
    {
        if (_deksiotites != null)
            groupedDeksiotites = _deksiotites
                .GroupBy(l => l.Entity.ErgazomenosId)
                .ToDictionary(x => x.Key, l => { return l.ToList(); });
        else
            groupedDeksiotites = new Dictionary<int, List<EntityInfo<ErgazomenosDeksiotitaDto>>>();
    }

    /// <summary>
    /// Keep becomes NoAction and every other value becomes Keep, so repeated clicks alternate Keep,
    /// NoAction, Keep.
    /// </summary>
    private void OnMergeActionChanged(EntityInfo<ErgazomenosDeksiotitaDto> item)
    {
        if (item.MergeAction == MergeAction.Keep)
            item.MergeAction = MergeAction.NoAction;
        else
            item.MergeAction = MergeAction.Keep;

        // Re-renders the table so the checkbox shows the item's new action.
        StateHasChanged();
    }
}
