/*
 * Renders a list of configuration options as a form, grouped by the second colon-separated segment
 * of each option's Id. Setting Model rebuilds the grouping, and BuildRenderTree walks the groups
 * in order. A group whose first item's Id contains ":0:" goes to a GroupedListOptions child as one
 * block. Every other group becomes one row per option, each with an OptionValueControl editor. Add
 * and delete requests from the child lists are passed up through OnOptionAdded and
 * OnOptionDeleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma
.Diaxeirisi.Options;

[Layout(typeof(MainLayout))]
public class GroupedOptions : ComponentBase
{
    /// <summary>
    /// _model holds the list exactly as the parent passed it. groupedModel is derived from it and
    /// is rebuilt only in the Model setter.
    /// </summary>
    private List<ConfigurationOptionDto> _model;
    private List<GroupedConfigurationOption> groupedModel;


    [Parameter] public EventCallback<List<ConfigurationOptionDto>> OnOptionAdded { get; set; }

    [Parameter] public EventCallback<List<ConfigurationOptionDto>> OnOptionDeleted { get; set; }

    [Parameter]
    public List<ConfigurationOptionDto> Model
    {
        get => _model;
        set
        {
            _model = value;
            // Each Id must contain at least one colon, because the key is the part after the first
            // colon: "AppOptions:Mail:0:Host" gives the key "Mail". A group's Ordering is taken
            // from its first item, and the groups are sorted by that value.
            groupedModel = _model.GroupBy(x => x.Id.Split(":")[1])
                .Select(y => new GroupedConfigurationOption
                {
                    GroupKey = y.Key,
                    Items = y.ToList(),
                    Ordering = y.FirstOrDefault().Ordering
                }).OrderBy(x => x.Ordering).ToList();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // groupedModel is only set when Model is assigned, so Model must be set before the first
        // render.
        foreach (var group in groupedModel)
        {
            var first = group.Items.FirstOrDefault();
            // Only the group's first item is checked. One Id containing ":0:" is enough to render
            // the whole group as a list block.
            if (first.Id.Contains(":0:"))
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "taldevel-row-shadowed");
                builder.OpenComponent<GroupedListOptions>(2);
                builder.AddAttribute(3, "GroupedModel", group.Items);
                builder.AddAttribute(4, "GroupName", group.GroupKey);
                builder.AddAttribute(5, "Model", Model);
                // The callbacks are created with this component as receiver, so this component
                // re-renders after the child invokes them.
                builder.AddAttribute(6, "OnOptionAdded",
                    EventCallback.Factory.Create<List<ConfigurationOptionDto>>(this,
                        async itms => await OnOptionsAdded(itms)));
                builder.AddAttribute(7, "OnOptionDeleted",
                    EventCallback.Factory.Create<List<ConfigurationOptionDto>>(this,
                        async itms => await OnOptionsDeleted(itms)));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                // Within a plain group, options are shown by their own Ordering rather than their
                // list order.
                foreach (var option in group.Items.OrderBy(x => x.Ordering))
                {
                    // This Id is skipped entirely and gets no row or editor.
                    if (option.Id == "AppOptions:ActivationFile")
                        continue;

                    builder.OpenElement(8, "div");
                    builder.AddAttribute(9, "class", "row taldevel-row-shadowed");
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "class", "col-md-12 px-0");
                    builder.OpenElement(12, "div");
                    builder.AddAttribute(13, "class", "form-group");
                    builder.OpenElement(14, "label");
                    builder.AddAttribute(15, "class", "control-label");
                    builder.OpenElement(16, "strong");
                    builder.AddContent(17, option.Description);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(18, "\r\n");
                    builder.OpenElement(19, "label");
                    builder.AddAttribute(20, "class", "control-label d-none");
                    // The Id is written into a label that the d-none class hides, so it stays in
                    // the markup without being visible.
                    builder.AddContent(21, option.Id);
                    builder.CloseElement();
                    builder.AddMarkupContent(22, "\r\n");
                    builder.OpenComponent<OptionValueControl>(23);
                    builder.AddAttribute(24, "Model", option);
                    builder.CloseComponent();
                    if (!string.IsNullOrWhiteSpace(option.Comment))
                    {
                        builder.OpenElement(25, "div");
                        builder.AddAttribute(26, "class", "text-secondary ml-2 d-flex align-items-start");
                        builder.AddMarkupContent(27, "<i class=\"fas fa-info-circle text-info mr-1 mt-1\"></i>\r\n");
                        builder.OpenElement(28, "i");
                        // Casting to MarkupString inserts the comment as raw HTML rather than
                        // escaped text.
                        builder.AddContent(29, (MarkupString)option.Comment);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
        }
    }

    /// <summary>
    /// Both handlers pass the child's list straight to the parent's callback without changing it.
    /// </summary>
    public async Task OnOptionsAdded(List<ConfigurationOptionDto> toAdd)
    {
        await OnOptionAdded.InvokeAsync(toAdd);
    }

    public async Task OnOptionsDeleted(List<ConfigurationOptionDto> toDelete)
    {
        await OnOptionDeleted.InvokeAsync(toDelete);
    }
}
