/*
 * Renders the positions page at /Theseis for authorized users: a page title, then a card holding
 * the inner list, with a filter panel above it that is wired to that list. The filter panel needs
 * a reference to the inner list, and that reference is captured only after the list first renders,
 * so the first render shows no filters. When the list raises AfterSubsetLoaded, the page renders
 * again. From then on, filter changes go straight to the list's own handlers, and the list's
 * subset request is passed back to the filters.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Theseis;

[Authorize]
[Layout(typeof(MainLayout))]
[Route("/Theseis")]
public class TheseisList : ComponentBase
{
    [Parameter]
    public int? MonadaId { get; set; }

    public TheseisInnerList TheseisInnerList;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddMarkupContent(2, "Θέσεις");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "section");

        // This is null on the first render, because the reference is set only once the inner list
        // has been built further down.
        if (TheseisInnerList != null)
        {
            builder.OpenComponent<TheseisFilters>(5);
            builder.AddAttribute(6, "FilterChanged",
                EventCallback.Factory.Create<PropertyFilter>(this, new Func<PropertyFilter, Task>(TheseisInnerList.OnFilterChanged)));
            builder.AddAttribute(7, "FiltersChanged",
                EventCallback.Factory.Create<PropertyFilter[]>(this, new Func<PropertyFilter[], Task>(TheseisInnerList.OnFiltersChanged)));
            builder.AddAttribute(8, "SubsetRequest", TheseisInnerList.SubsetRequest);
            builder.AddAttribute(9, "IsInMonada", MonadaId.HasValue);
            builder.CloseComponent();
        }

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "card");
        builder.AddMarkupContent(12, "<div class=\"card-header gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title\"><i class=\"fas fa-th mr-1\"></i> Θέσεις\r\n            </h4></div>\r\n\r\n        ");

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "card-body");

        builder.OpenComponent<TheseisInnerList>(15);
        // This re-render is what makes the filter panel appear after the inner list reference has
        // been captured.
        builder.AddAttribute(16, "AfterSubsetLoaded", EventCallback.Factory.Create(this, () => StateHasChanged()));
        builder.AddAttribute(17, "MonadaId", MonadaId);
        builder.AddComponentReferenceCapture(18, value => TheseisInnerList = (TheseisInnerList)value);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
