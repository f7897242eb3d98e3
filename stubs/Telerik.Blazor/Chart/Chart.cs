// Stand-in for Telerik UI for Blazor (the chart family), written from this project's callers.
using System.Collections;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.DataSource;

namespace Telerik.Blazor
{
    public enum ChartSeriesType { Bar, HeatMap }
    public enum ChartLegendPosition { Top, Bottom }
    public enum ChartSeriesMarkersType { Square }
}

namespace Telerik.Blazor.Components
{
    /// <summary>Draws its series as plain HTML: bars for Bar, a coloured table for HeatMap.</summary>
    public class TelerikChart : ComponentBase
    {
        [Parameter] public string Width { get; set; }
        [Parameter] public string Height { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        internal string ValueFormat { get; private set; }
        internal bool ReverseY { get; private set; }

        internal void Set(string valueFormat = null, bool? reverseY = null)
        {
            ValueFormat = valueFormat ?? ValueFormat;
            ReverseY = reverseY ?? ReverseY;
            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// This stub draws plain HTML instead of the library's SVG chart, so Width becomes a CSS
        /// width and Height only a min-height of the box.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-chart");
            builder.AddAttribute(2, "style", $"width:{Width};min-height:{Height};overflow:auto");
            builder.AddMarkupContent(3, "<style>.k-chart-point{position:relative}.k-chart-point .k-chart-tooltip{display:none;position:absolute;z-index:10;background:#fff;border:1px solid #ccc;padding:2px 4px;white-space:nowrap}.k-chart-point:hover .k-chart-tooltip{display:block}</style>");
            builder.OpenComponent<CascadingValue<TelerikChart>>(4);
            builder.AddComponentParameter(5, "Value", this);
            builder.AddComponentParameter(6, "IsFixed", true);
            builder.AddComponentParameter(7, "ChildContent", ChildContent);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }

    /// <summary>A chart part that shows nothing of its own and passes its content on.</summary>
    public abstract class ChartPart : ComponentBase
    {
        [CascadingParameter] public TelerikChart Chart { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
    }

    public class ChartTitle : ChartPart
    {
        [Parameter] public string Text { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-chart-title text-center");
            builder.AddContent(2, Text);
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Nothing reads Visible or Shared, so a chart-level tooltip never shows here; only a
    /// ChartSeriesTooltip does. In the library, this tooltip shows on hover.
    /// </summary>
    public class ChartTooltip : ChartPart
    {
        [Parameter] public bool Visible { get; set; }
        [Parameter] public bool Shared { get; set; }
    }

    /// <summary>
    /// Position is ignored and no legend is drawn, while the library draws the legend at the given
    /// position.
    /// </summary>
    public class ChartLegend : ChartPart
    {
        [Parameter] public ChartLegendPosition Position { get; set; }
    }

    public class ChartSeriesItems : ChartPart { }
    public class ChartValueAxes : ChartPart { }
    public class ChartXAxes : ChartPart { }
    public class ChartYAxes : ChartPart { }
    public class ChartXAxis : ChartPart { }

    public class ChartValueAxis : ChartPart
    {
        [Parameter] public string Name { get; set; }
    }

    /// <summary>
    /// Text is never shown; only the child content renders, while the library draws it as the axis
    /// title.
    /// </summary>
    public class ChartValueAxisTitle : ChartPart
    {
        [Parameter] public string Text { get; set; }
    }

    public class ChartValueAxisMajorGridLines : ChartPart
    {
        [Parameter] public bool Visible { get; set; }
    }

    public class ChartValueAxisLabels : ChartPart
    {
        [Parameter] public string Format { get; set; }
        protected override void OnInitialized() => Chart?.Set(valueFormat: Format);
    }

    public class ChartXAxisLabels : ChartPart
    {
        [Parameter] public string Template { get; set; }
    }

    public class ChartYAxis : ChartPart
    {
        [Parameter] public bool Reverse { get; set; }
        protected override void OnInitialized() => Chart?.Set(reverseY: Reverse);
    }

    public class ChartSeriesMarkers : ChartPart
    {
        [Parameter] public ChartSeriesMarkersType Type { get; set; }
        [Parameter] public double BorderRadius { get; set; }
    }

    public class ChartSeriesLabels : ChartPart
    {
        [CascadingParameter] public ChartSeries Series { get; set; }
        [Parameter] public bool Visible { get; set; }
        /// <summary>Text where #=dataItem.Member# and #=value# stand for the point's values.</summary>
        [Parameter] public string Template { get; set; }
        protected override void OnInitialized() { if (Series != null) Series.Register(this); }
    }

    public class ChartSeriesTooltipTemplateContext
    {
        public object DataItem { get; set; }
    }

    public class ChartSeriesTooltip : ComponentBase
    {
        [CascadingParameter] public ChartSeries Series { get; set; }
        [Parameter] public bool Visible { get; set; }
        [Parameter] public RenderFragment<ChartSeriesTooltipTemplateContext> Template { get; set; }
        protected override void OnInitialized() { if (Series != null) Series.Register(this); }
    }

    public class ChartSeries : ChartPart
    {
        [Parameter] public ChartSeriesType Type { get; set; }
        [Parameter] public IEnumerable Data { get; set; }
        [Parameter] public string Field { get; set; }
        [Parameter] public string CategoryField { get; set; }
        [Parameter] public string XField { get; set; }
        [Parameter] public string YField { get; set; }
        [Parameter] public string ColorField { get; set; }

        internal ChartSeriesLabels Labels { get; private set; }
        internal ChartSeriesTooltip Tooltip { get; private set; }

        internal void Register(object part)
        {
            Labels = part as ChartSeriesLabels ?? Labels;
            Tooltip = part as ChartSeriesTooltip ?? Tooltip;
            InvokeAsync(StateHasChanged);
        }

        private string Text(object item, object value)
        {
            // Only #=dataItem.Member# and #=value# are replaced. Any other expression in a
            // template stays in the text as written, while the library evaluates such templates as
            // script.
            if (Labels?.Template is { } template)
                return Regex.Replace(template, @"#=\s*(dataItem\.(\w+)|value)\s*#", m => (m.Groups[2].Success ? DataSourceMembers.GetValue(item, m.Groups[2].Value) : value)?.ToString());
            var format = Chart?.ValueFormat;
            return format != null && value != null ? string.Format(format, value) : value?.ToString();
        }

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            var items = Data?.Cast<object>().ToList() ?? new List<object>();
            b.OpenComponent<CascadingValue<ChartSeries>>(0);
            b.AddComponentParameter(1, "Value", this);
            b.AddComponentParameter(2, "IsFixed", true);
            b.AddComponentParameter(3, "ChildContent", ChildContent);
            b.CloseComponent();
            b.OpenElement(4, "table");
            b.AddAttribute(5, "class", "k-chart-series w-100");
            if (Type == ChartSeriesType.HeatMap)
            {
                var xs = items.Select(i => DataSourceMembers.GetValue(i, XField)).Distinct().ToList();
                var ys = items.Select(i => DataSourceMembers.GetValue(i, YField)).Distinct().ToList();
                if (Chart?.ReverseY == true) ys.Reverse();
                foreach (var y in ys)
                {
                    b.OpenElement(6, "tr");
                    b.OpenElement(7, "th");
                    b.AddContent(8, y);
                    b.CloseElement();
                    foreach (var x in xs)
                    {
                        var item = items.FirstOrDefault(i => Equals(DataSourceMembers.GetValue(i, XField), x) && Equals(DataSourceMembers.GetValue(i, YField), y));
                        Point(b, item, "td", $"background:{DataSourceMembers.GetValue(item, ColorField)};text-align:center");
                    }
                    b.CloseElement();
                }
                b.OpenElement(9, "tr");
                b.AddMarkupContent(10, "<td></td>");
                foreach (var x in xs)
                {
                    b.OpenElement(11, "th");
                    b.AddAttribute(12, "class", "text-center");
                    b.AddContent(13, x);
                    b.CloseElement();
                }
                b.CloseElement();
            }
            else
            {
                var max = items.Select(i => Math.Abs(Convert.ToDouble(DataSourceMembers.GetValue(i, Field) ?? 0))).DefaultIfEmpty(0).Max();
                foreach (var item in items)
                {
                    var value = Convert.ToDouble(DataSourceMembers.GetValue(item, Field) ?? 0);
                    b.OpenElement(14, "tr");
                    b.OpenElement(15, "th");
                    b.AddContent(16, DataSourceMembers.GetValue(item, CategoryField));
                    b.CloseElement();
                    b.OpenElement(17, "td");
                    b.AddAttribute(18, "class", "w-100");
                    b.OpenElement(19, "div");
                    b.AddAttribute(20, "style", FormattableString.Invariant($"width:{(max > 0 ? Math.Abs(value) / max * 100 : 0):0.##}%;background:{DataSourceMembers.GetValue(item, ColorField) ?? "#ff6358"};height:1.2em"));
                    b.CloseElement();
                    b.CloseElement();
                    Point(b, item, "td", "white-space:nowrap");
                    b.CloseElement();
                }
            }
            b.CloseElement();
        }

        /// <summary>One point: its label, and its tooltip shown on hover.</summary>
        private void Point(RenderTreeBuilder b, object item, string element, string style)
        {
            b.OpenElement(30, element);
            b.AddAttribute(31, "class", "k-chart-point");
            b.AddAttribute(32, "style", style);
            if (item != null)
            {
                var value = DataSourceMembers.GetValue(item, Field);
                // Labels show when the series has no ChartSeriesLabels part, while the library
                // hides series labels unless Visible is set.
                if (Labels?.Visible != false) b.AddContent(33, Text(item, value));
                if (Tooltip is { Visible: true })
                {
                    b.OpenElement(34, "div");
                    b.AddAttribute(35, "class", "k-chart-tooltip");
                    if (Tooltip.Template != null) b.AddContent(36, Tooltip.Template(new ChartSeriesTooltipTemplateContext { DataItem = item }));
                    else b.AddContent(37, Text(item, value));
                    b.CloseElement();
                }
            }
            b.CloseElement();
        }
    }
}
