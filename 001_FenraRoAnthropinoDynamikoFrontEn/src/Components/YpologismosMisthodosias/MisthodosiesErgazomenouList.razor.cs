/*
 * Renders the page listing payroll calculations for the employee linked to the signed-in user, and
 * only authorized users can reach it. On initialization it reads the employee id from the injected
 * app-state user and throws when the user has none. Rendering then builds a page title, a card
 * header and an embedded list component, passing it that employee id, the finalized calculation
 * state and the per-employee list mode.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.JSInterop;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

/// <summary>
/// Εμφανίζει τη λίστα των ΜΙΣΘΟΔΟΣΙΩΝ του Εργαζομένου που ΕΙΝΑΙ ΣΥΝΔΕΔΕΜΕΝΟΣ.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route(@"/m/misthodosies-mou")]
public class MisthodosiesErgazomenouList : ComponentBase
{
    /// <summary>
    /// The framework injects this service before OnInitialized runs, so its User is available when
    /// the employee id is read.
    /// </summary>
    [Inject]
    public IMisthodosiaAppStateService _appStateSrv { get; set; }

    /// <summary>
    /// Filled from the current user during initialization, and rendering checks HasValue before
    /// creating the list.
    /// </summary>
    public int? ErgazomenosId { get; set; }

    protected override void OnInitialized()
    {
        // Throwing here stops initialization, so the page never renders with a null employee id.
        if (_appStateSrv.User.ErgazomenosId == null)
        {
            throw new Exception("Ο Χρήστης δεν έχει συσχετισμένο ErgazomenosId.");
        }

        ErgazomenosId = _appStateSrv.User.ErgazomenosId.Value;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers are fixed literals that Blazor uses to diff renders, so each must
        // stay constant for its position in the code.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddMarkupContent(2, "Μισθοδοσίες Εργαζομένου");
        }));
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(5,
            "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\">" +
            "<h4 class=\"card-title my-auto\"><i class=\"fas fa-money-check mr-1\"></i>ΟΙ ΜΙΣΘΟΔΟΣΙΕΣ ΜΟΥ</h4></div>");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "card-body");
        if (ErgazomenosId.HasValue)
        {
            builder.OpenComponent<YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto>>(8);
            // The state is cast to the nullable enum type before it is passed, and only the
            // Oristikopoiimeni state is sent.
            builder.AddAttribute(9, "Katastasi", (KatastasiYpologismouMisthodosias?)KatastasiYpologismouMisthodosias.Oristikopoiimeni);
            builder.AddAttribute(10, "ErgazomenosId", ErgazomenosId);
            builder.AddAttribute(11, "Mode", YpologismosMisthodosiasErgazomenoiListMode.MisthodosiesErgazomenou);
            builder.CloseComponent();
        }
        else
        {
            builder.AddMarkupContent(12,
                "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\">" +
                "<i class=\"fas fa-exclamation-circle fa-5x mr-1\"></i>" +
                "<span>Ο Χρήστης δεν έχει συσχετισμένο ErgazomenosId.</span></div>");
        }
        builder.CloseElement();

        builder.CloseElement();
    }
}
