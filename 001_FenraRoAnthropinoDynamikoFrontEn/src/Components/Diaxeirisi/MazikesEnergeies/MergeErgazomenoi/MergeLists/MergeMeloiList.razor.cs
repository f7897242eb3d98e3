/*
 * Renders a side-by-side comparison table of family-member records, grouped by the employee id
 * each record belongs to, so the user can mark which records to act on during an employee merge.
 * Assigning Meloi rebuilds the grouping. The render pass then writes a header row of employee
 * groups, a row of per-record checkboxes, and one row per field through AddRow. Every row walks
 * the same dictionary in the same order, which keeps each record's column aligned from top to
 * bottom. Toggling a checkbox flips MergeAction on the shared EntityInfo object and re-renders.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists;

[Layout(typeof(LayoutChooser))]
public class MergeMeloiList : ComponentBase
{
    /// <summary>
    /// Backing store for Meloi; reading it is only done through the property.
    /// </summary>
    private List<EntityInfo<MelosDto>> _meloi;
    /// <summary>
    /// Key is the employee id, value holds that employee's records in input order; every row of the
    /// table iterates this.
    /// </summary>
    private Dictionary<int, List<EntityInfo<MelosDto>>> groupedMeloi;

    [Parameter]
    public List<EntityInfo<MelosDto>> Meloi
    {
        get { return _meloi; }
        // Regrouping happens on every assignment, so the table always reflects the last list
        // passed in.
        set
        {
            _meloi = value;
            _BuildGroupedList();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "table-responsive");
        builder.OpenElement(2, "table");
        builder.AddAttribute(3, "class", "table table-bordered");

        builder.OpenElement(4, "tr");
        builder.AddMarkupContent(5, "<th></th>");
        // One header cell per employee, spanning as many columns as that employee has records,
        // e.g. three records give colspan 3.
        foreach (var group in groupedMeloi)
        {
            builder.OpenElement(6, "th");
            builder.AddAttribute(7, "class", "border");
            builder.AddAttribute(8, "colspan", group.Value.Count);
            builder.AddMarkupContent(9, "Εργαζόμενος με Id ");
            builder.AddContent(10, group.Key);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(11, "\r\n        ");

        builder.OpenElement(12, "tr");
        builder.AddMarkupContent(13, "<th>#</th>");
        foreach (var group in groupedMeloi)
        {
            // The index is 1-based only for the "#n" label; the list itself is read at index - 1.
            for (int index = 1; index <= group.Value.Count; index++)
            {
                var item = group.Value[index - 1];
                builder.OpenElement(14, "th");
                builder.AddAttribute(15, "class", "border");
                builder.OpenElement(16, "span");
                builder.AddMarkupContent(17, "Μέλος #");
                builder.AddContent(18, index);
                builder.CloseElement();
                builder.AddMarkupContent(19, "\r\n\r\n                        ");
                builder.OpenComponent<TelerikCheckBox<bool>>(20);
                builder.AddAttribute(21, "Class", "ml-2 p-0");
                builder.AddAttribute(22, "Value", item.MergeAction == MergeAction.NoAction);
                // The new checkbox value is discarded; the handler toggles the item's state
                // itself.
                builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<bool>(this, _ => OnMergeActionChanged(item)));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        // AddRow consumes six sequence numbers (sequence to sequence+5), so each call starts six
        // above the previous one, from 24 up to 102.
        AddRow(builder, 24, "Όνομα", m => m.Onoma);
        AddRow(builder, 30, "Επώνυμο", m => m.Eponimo);
        AddRow(builder, 36, "Όνομα Πατρός", m => m.OnomaPatros);
        AddRow(builder, 42, "Όνομα Μητρός", m => m.OnomaMitros);
        AddRow(builder, 48, "ΑΦΜ", m => m.Afm);
        AddRow(builder, 54, "ΑΜΚΑ", m => m.Amka);
        AddRow(builder, 60, "Ημ. Γέννησης", m => m.ImerominiaGennisis?.ToString("dd/MM/yyyy"));
        AddRow(builder, 66, "Φύλο", m => m.Fylo.HasValue ? EnumHelper.GetDescription(m.Fylo.Value) : null);
        AddRow(builder, 72, "Από", m => m.Apo.ToString("dd/MM/yyyy"));
        AddRow(builder, 78, "Έως", m => m.Eos?.ToString("dd/MM/yyyy"));
        AddRow(builder, 84, "Αριθμός Ταυτότητας", m => m.ArithmosTaftotitas);
        AddRow(builder, 90, "Έχει Αναπηρία", m => m.HasAnapiria ? "Ναι" : "Όχι");
        AddRow(builder, 96, "Έχει Σπουδές", m => m.HasPtyxia ? "Ναι" : "Όχι");
        AddRow(builder, 102, "Παράταση Λήξης Δευτεροβάθμιας Εκπαίδευσης", m => m.ParatasiLixisDefterovathmiasEkpaidefsis ? "Ναι" : "Όχι");

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Writes one table row: a header cell with the label, then one cell per record across all
    /// groups, formatted by the value delegate; a null result renders an empty cell.
    /// </summary>
    private void AddRow(RenderTreeBuilder builder, int sequence, string header, Func<MelosDto, object> value)
    {
        builder.AddMarkupContent(sequence, "\r\n        ");
        builder.OpenElement(sequence + 1, "tr");
        builder.AddMarkupContent(sequence + 2, $"<th class=\"border\" scope=\"row\">{header}</th>");
        // Same nested order as the checkbox row, so each cell sits under its record's checkbox.
        foreach (var group in groupedMeloi)
        {
            foreach (var melos in group.Value)
            {
                builder.OpenElement(sequence + 3, "td");
                builder.AddAttribute(sequence + 4, "class", "border");
                builder.AddContent(sequence + 5, value(melos.Entity));
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    private void _BuildGroupedList()
    {
        // A null list yields an empty dictionary, so rendering shows only the label columns.
        if (_meloi != null)
        {
            groupedMeloi = _meloi.GroupBy(l => l.Entity.ErgazomenosId)
                .ToDictionary(x => x.Key, l => l.ToList());
        }
        else
        {
            groupedMeloi = new();
        }
    }

    /// <summary>
    /// Toggles between NoAction and Keep only; any other MergeAction value becomes NoAction.
    /// </summary>
    private void OnMergeActionChanged(EntityInfo<MelosDto> item)
    {
        if (item.MergeAction == MergeAction.NoAction)
        {
            item.MergeAction = MergeAction.Keep;
        }
        else
        {
            item.MergeAction = MergeAction.NoAction;
        }

        // The mutation is on a parameter object, so a re-render is requested explicitly to refresh
        // the checkbox state.
        StateHasChanged();
    }
}
