/*
 * Shows the progress of a bulk email send that is described entirely by the SendEmailProgressDto
 * parameter. Before the send has started it shows an initializing text. Once started, it draws a
 * progress bar whose value is the processed share of the total as an integer percent, with either
 * the counts or the final message under it. When the DTO carries errors, it adds a card with a
 * pageable, filterable error grid that can be exported to Excel. Every value is read from the DTO
 * during each render, so the output matches whatever the DTO holds at that moment.
 */
using System;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.ObjectModel;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

[Layout(typeof(LayoutChooser))]
public class SendEmailsProgress : ComponentBase
{
    [Parameter]
    public SendEmailProgressDto SendEmailProgressDto { get; set; }

    /// <summary>
    /// Builds a new collection on each get, copying the DTO's errors, and returns an empty one when
    /// the DTO or its Errors is null, so the grid always gets a non-null source.
    /// </summary>
    public ObservableCollection<SendEmailProgressError> Errors
    {
        get
        {
            if (SendEmailProgressDto?.Errors == null)
                return new ObservableCollection<SendEmailProgressError>();

            return new ObservableCollection<SendEmailProgressError>(SendEmailProgressDto.Errors);
        }
    }

    /// <summary>
    /// Multiplying before dividing keeps the integer percent accurate; for example, 37 processed of
    /// 150 gives 3700 / 150 = 24, truncated.
    /// </summary>
    public int ProgressBarValue
    {
        get
        {
            // A zero total returns 0 instead of dividing by zero.
            if (SendEmailProgressDto.TotalCount != 0)
                return (SendEmailProgressDto.ProcessedCount * 100 / SendEmailProgressDto.TotalCount);
            else
                return 0;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex flex-column align-items-center justify-content-center");

        // A null DTO matches neither branch, so only the empty outer div is rendered.
        if (SendEmailProgressDto != null && !SendEmailProgressDto.Started)
        {
            builder.AddMarkupContent(2, "<div class=\"m-1\" style=\"font-size:1.2rem;\">Αρχικοποίηση...</div>");
        }

        if (SendEmailProgressDto != null && SendEmailProgressDto.Started)
        {
            builder.OpenComponent<TaldevelProgressBar>(3);
            builder.AddAttribute(4, "Value", ProgressBarValue);
            builder.AddAttribute(5, "Class", "w-100");
            // The bar's finished and error states come straight from the DTO's Completed and
            // HasStoppingError flags.
            builder.AddAttribute(6, "HasFinished", SendEmailProgressDto.Completed);
            builder.AddAttribute(7, "HasError", SendEmailProgressDto.HasStoppingError);
            builder.AddAttribute(8, "HeaderTemplate", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.AddMarkupContent(9, "Αποστολή Emails");
            }));
            builder.AddAttribute(10, "InfoTemplate", (RenderFragment)(infoBuilder =>
            {
                // After completion the info area shows only the DTO message and skips the counts.
                if (SendEmailProgressDto.Completed)
                {
                    infoBuilder.AddContent(11, SendEmailProgressDto.Message);
                    return;
                }

                // Shows the counts as "processed από total", for example "12 από 40".
                infoBuilder.OpenElement(12, "div");
                infoBuilder.OpenElement(13, "span");
                infoBuilder.AddAttribute(14, "style", "font-weight:bold");
                infoBuilder.AddContent(15, SendEmailProgressDto.ProcessedCount);
                infoBuilder.CloseElement();
                infoBuilder.AddMarkupContent(16, " από ");
                infoBuilder.OpenElement(17, "span");
                infoBuilder.AddAttribute(18, "style", "font-weight:bold");
                infoBuilder.AddContent(19, SendEmailProgressDto.TotalCount);
                infoBuilder.CloseElement();
                infoBuilder.CloseElement();
            }));
            builder.AddAttribute(20, "ErrorTemplate", (RenderFragment)(errorBuilder =>
            {
                errorBuilder.AddContent(21, SendEmailProgressDto.Message);
            }));
            builder.CloseComponent();

            // A null Errors list makes the comparison false, so the error card is skipped just as
            // it is for an empty list.
            if (SendEmailProgressDto.Errors?.Count > 0)
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "card");
                builder.AddMarkupContent(24,
                    "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\">" +
                    "<h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\">" +
                    "<i class=\"fas fa-chalkboard-teacher mr-1\"></i> Σφάλματα</h4></div>");

                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "card-body");

                builder.OpenComponent<EgDataTable<SendEmailProgressError>>(27);
                builder.AddAttribute(28, "Class", "table-rows-sm");
                builder.AddAttribute(29, "Height", "500px");
                builder.AddAttribute(30, "Pageable", true);
                builder.AddAttribute(31, "SelectedPageSize", 10);
                builder.AddAttribute(32, "Filterable", true);
                // With backend fetching off, the grid shows only the Errors collection passed to
                // it below.
                builder.AddAttribute(33, "GetDataFromBackend", false);
                builder.AddAttribute(34, "GridObservableData", Errors);
                builder.AddAttribute(35, "ExcelExportEnabled", true);
                // The tick suffix gives each export a different file name.
                builder.AddAttribute(36, "ExcelExportFileName", $"sendEmailsApodeixeis_Errors{DateTime.Now.Ticks}");
                builder.AddAttribute(37, "GridColumnsFragment", (RenderFragment)(columnsBuilder =>
                {
                    columnsBuilder.OpenComponent<GridColumn>(38);
                    columnsBuilder.AddAttribute(39, "Title", "Σφάλμα");
                    columnsBuilder.AddAttribute(40, "Field", "Message");
                    columnsBuilder.AddAttribute(41, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        // A cell whose error has a NavigateUrl becomes a link that opens in a new
                        // tab and shows the error message.
                        var error = context as SendEmailProgressError;
                        if (!string.IsNullOrWhiteSpace(error.NavigateUrl))
                        {
                            cellBuilder.OpenElement(42, "a");
                            cellBuilder.AddAttribute(43, "href", error.NavigateUrl);
                            cellBuilder.AddAttribute(44, "target", "_blank");
                            cellBuilder.AddContent(45, error.Message);
                            cellBuilder.CloseElement();
                            return;
                        }

                        // Without a URL, the error object itself is added as the cell content.
                        cellBuilder.AddContent(46, error);
                    }));
                    columnsBuilder.CloseComponent();
                }));
                builder.CloseComponent();

                builder.CloseElement();
                builder.CloseElement();
            }
        }

        builder.CloseElement();
    }
}
