/*
 * Renders a Blazor table of configuration options, with one row per numbered group and one column
 * per option in that group. The options arrive through GroupedModel, and setting it rebuilds
 * tableModel and strSame, which rendering and row creation both rely on. Each cell hosts an
 * OptionValueControl. The header button copies the last row into a new numbered row and hands the
 * copies to the parent through OnOptionAdded. Row delete buttons send that row's options to the
 * configuration service and then to the parent through OnOptionDeleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Options;

[Layout(typeof(MainLayout))]
public class GroupedListOptions : ComponentBase
{
    [Inject] 
    public ConfigurationHttpService configurationApiService { get; set; }
    
    [Parameter]
    public string GroupName { get; set; }
    
    [Parameter] 
    public EventCallback<List<ConfigurationOptionDto>> OnOptionAdded { get; set; }
    [Parameter] 
    public EventCallback<List<ConfigurationOptionDto>> OnOptionDeleted { get; set; }
    
    [Parameter]
    public List<ConfigurationOptionDto> Model { get; set; }

    private List<ConfigurationOptionDto> _model;
    /// <summary>
    /// Assigning this parameter regroups the options at once, so tableModel always matches the last
    /// list the parent passed in.
    /// </summary>
    [Parameter]
    public List<ConfigurationOptionDto> GroupedModel
    {
        get
        {
            return _model;
        }
        set
        {
            _model = value;
            tableModel = calcGroupedModel(_model);
        }
    }
    /// <summary>
    /// Groups sorted by the Ordering of their first item; the header row, the body rows and new-row
    /// creation all read it.
    /// </summary>
    public List<GroupedConfigurationOption> tableModel;
    /// <summary>
    /// Leading non-numeric Id segments, each followed by ':'; its colon count is the position of
    /// the row-index segment.
    /// </summary>
    public string strSame;

    /// <summary>
    /// Maps two known group names to display labels; any other name is shown unchanged.
    /// </summary>
    public string GroupPerigrafi
    {
        get
        {
            return GroupName switch
            {
                "SistimaOrometrisis" => "Σύστημα Ωρομέτρησης",
                "EgkriseisAitiseonAdeias" => "Εγκρίσεις Αιτήσεων Αδειών",
                _ => GroupName
            };
        }
    }

    /// <summary>
    /// Sequence numbers are fixed per call site, even inside loops, so Blazor's diffing can match
    /// repeated elements between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group");
        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "control-label");
        builder.OpenElement(4, "strong");
        builder.AddContent(5, GroupPerigrafi);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(6, "\r\n\r\n");

        builder.OpenElement(7, "table");
        builder.AddAttribute(8, "class", "table table-bordered table-striped table-hover auth-settings-table mb-0");

        // Column headers come from the first group only, so every group is expected to hold the
        // same options, and at least one group must exist.
        var firstGroup = tableModel[0];
        builder.OpenElement(9, "thead");
        builder.OpenElement(10, "tr");
        foreach (var header in firstGroup.Items.OrderBy(x => x.Ordering))
        {
            builder.OpenElement(11, "th");
            builder.AddContent(12, header.Description);
            if (!string.IsNullOrWhiteSpace(header.Comment))
            {
                // Colons are swapped for underscores because ':' in the "#id" selector would be
                // read as a CSS pseudo-class.
                var elementId = header.Id.Replace(':', '_');
                builder.OpenElement(13, "span");
                builder.AddAttribute(14, "id", elementId);
                builder.AddAttribute(15, "class", "ml-1");
                builder.AddMarkupContent(16, "<i class=\"far fa-question-circle text-info\"></i>");
                builder.CloseElement();
                builder.AddMarkupContent(17, "\r\n                        ");

                // The comment is rendered as raw HTML inside the tooltip, not as escaped text.
                RenderFragment<TooltipTemplateContext> tooltipTemplate = context => tooltipBuilder =>
                    tooltipBuilder.AddContent(24, (MarkupString)header.Comment);

                builder.OpenComponent<TelerikTooltip>(18);
                builder.AddAttribute(19, "TargetSelector", "#" + elementId);
                builder.AddAttribute(20, "ShowOn", TooltipShowEvent.Hover);
                builder.AddAttribute(21, "Width", "300px");
                builder.AddAttribute(22, "Position", TooltipPosition.Top);
                builder.AddAttribute(23, "Template", tooltipTemplate);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        // An extra header cell holds the add-row button, matching the per-row delete cell in the
        // body.
        builder.OpenElement(25, "th");
        builder.AddAttribute(26, "class", "text-center");
        builder.OpenElement(27, "button");
        builder.AddAttribute(28, "class", "btn btn-outline-primary btn-sm mb-0");
        builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => AddNewRow()));
        builder.AddMarkupContent(30, "<i class=\"fas fa-plus\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(31, "\r\n    ");

        builder.OpenElement(32, "tbody");
        foreach (var groupOpts in tableModel)
        {
            builder.OpenElement(33, "tr");
            foreach (var option in groupOpts.Items.OrderBy(x => x.Ordering))
            {
                builder.OpenElement(34, "td");
                builder.AddAttribute(35, "class", "np");
                builder.OpenComponent<OptionValueControl>(36);
                builder.AddAttribute(37, "Model", option);
                builder.CloseComponent();
                builder.CloseElement();
                // A row gets a delete button if any of its options has no ":0:" in its Id, so the
                // row whose index segment is 0 has none.
                if (!option.Id.Contains(":0:"))
                {
                    canDelete = true;
                }
            }

            builder.OpenElement(38, "td");
            builder.AddAttribute(39, "class", "text-center");
            if (canDelete)
            {
                builder.OpenElement(40, "button");
                builder.AddAttribute(41, "class", "btn btn-outline-danger btn-sm mb-0");
                builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => DeleteRow(groupOpts.Items)));
                builder.AddMarkupContent(43, "<i class=\"far fa-trash-alt\"></i>");
                builder.CloseElement();
                // Reset here because canDelete is a shared field, so the next row starts from
                // false.
                canDelete = false;
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
    
    /// <summary>
    /// Takes the prefix from the first option only, for example "Group:Sub:3:Field" gives strSame
    /// "Group:Sub:" and totalSplitter 2. Options are then grouped by segment 2, here "3". Each
    /// group is ordered by its first item's Ordering.
    /// </summary>
    private List<GroupedConfigurationOption> calcGroupedModel(List<ConfigurationOptionDto> lst)
    {
        strSame = "";
        foreach (var item in lst.FirstOrDefault().Id.Split(":"))
        {
            // The first segment that parses as an integer ends the prefix.
            if (int.TryParse(item, out var dummy)) break;
            strSame += item + ":";
        }

        var totalSplitter = strSame.Count(x => x == ':');

        var result =
            lst.GroupBy(x => x.Id.Split(":")[totalSplitter])
                .Select(y => new GroupedConfigurationOption()
                {
                    GroupKey = y.Key, 
                    Items = y.ToList(),
                    Ordering = y.FirstOrDefault().Ordering
                }).OrderBy(x => x.Ordering)
                .ToList();

        return result;
    }

    public bool canDelete { get; set; }
    
    public async Task DeleteRow(List<ConfigurationOptionDto> toRemoveList)
    {
        // The service delete is awaited before the parent is told, so the parent reacts only after
        // it completes.
        await configurationApiService.DeleteOptions(toRemoveList);
        await OnOptionDeleted.InvokeAsync(toRemoveList);
    }

    public async Task AddNewRow()
    {
        // The new options are only built and passed up here, not saved; what happens next is up to
        // the parent.
        await OnOptionAdded.InvokeAsync(AddNewRowsToMainModel());
    }

    public GroupedConfigurationOption lastGroupedModel;
    
    /// <summary>
    /// Copies the last group into a new group whose key is one higher. If the last key is "3" and
    /// its orderings are 10 and 20, the copies get key "4" and orderings 30 and 31.
    /// </summary>
    private List<ConfigurationOptionDto> AddNewRowsToMainModel()
    {
        var  optionsToSave = new List<ConfigurationOptionDto>();
        var lastIndex = tableModel.Last().GroupKey;
        Console.WriteLine("AddNewRowsToMainModel KEY: " + lastIndex);
        // The key must parse as an integer, which holds because calcGroupedModel picks the first
        // numeric segment.
        var newIndex = int.Parse(lastIndex) + 1;
        lastGroupedModel = tableModel.Where(gm => gm.GroupKey == lastIndex).FirstOrDefault();

        var lastOrder = lastGroupedModel.Items.OrderBy(x => x.Ordering).Last().Ordering + 10;
        foreach (var currOption in lastGroupedModel.Items.OrderBy(x => x.Ordering))
        { 
            var newOption = CreateNewOptionRow(lastOrder, lastIndex, newIndex.ToString(), currOption);
            optionsToSave.Add(newOption);
            lastOrder++;
        }

        return optionsToSave;
    }
    
    /// <summary>
    /// Rewrites only the row-index segment of the Id, so "Group:Sub:3:Field" becomes
    /// "Group:Sub:4:Field". All other fields, including Value, are copied from the source option.
    /// </summary>
    private ConfigurationOptionDto CreateNewOptionRow(int order, string lastIndex, string newIndex, ConfigurationOptionDto currOption)
    {
        var newOption = new ConfigurationOptionDto()
        {
            ConfigurationGroupId = currOption.ConfigurationGroupId
        };

        var idParts = currOption.Id.Split(":");
        idParts[strSame.Count(x => x == ':')] = newIndex;
        newOption.Id = string.Join(":", idParts);
        newOption.Description = currOption.Description;
        newOption.Comment = currOption.Comment;
        newOption.Ordering = order;
        newOption.ConfigurationType = currOption.ConfigurationType;
        newOption.Value = currOption.Value;
        return newOption;
    }
}
