/*
 * Renders the organogramma utilities card: a header, then a column of fieldset forms and child
 * components, each offering one admin action. Clicks reach the private handlers through
 * EventCallbacks created with this component as receiver. Each handler calls one of three injected
 * HTTP services and then asks for a re-render. AddFieldSetForm wraps each block in a render region
 * so it can reuse its own sequence numbers, and ButtonContent builds the optional description and
 * button fragment placed inside it.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities.Apografi;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities
{
    [Layout(typeof(MainLayout))]
    public class UtilitiesOrganogrammatos:ComponentBase
    {
        /// <summary>
        /// Blazor's injector sets these before the first render; the null! default only silences
        /// nullable warnings until then.
        /// </summary>
        [Inject]
        public ConfigurationHttpService _configurationHttpService { get; set; } = null!;
        [Inject]
        public UtilitiesOrganogrammaHttpService _utilitiesHttpService { get; set; } = null!;
        [Inject]
        public ErgazomenosHttpService _ergazomenosHttpService { get; set; } = null!;
        /// <summary>
        /// Awaits the employee auth file download and, unlike the other handlers, does not call
        /// StateHasChanged, leaving re-rendering to the event callback.
        /// </summary>
        private async Task onGetErgazomenoiAuthFileClicked()
        {
            await _ergazomenosHttpService.GetErgazomenoiAuthExcel();
        }

        private async Task onExportOrganogrammaDataClicked()
        {
            await _utilitiesHttpService.GetExportOrganogrammaData();
            // Requests a re-render once the export call has completed.
            StateHasChanged();
        }

        private async Task onGetAuthOptionsFileClicked()
        {
            await _configurationHttpService.GetAuthOptionsFile();
            StateHasChanged();
        }


        /// <summary>
        /// Runs synchronously, so the re-render follows the ClearCache call directly.
        /// </summary>
        private void onClearCacheClicked()
        {
            _configurationHttpService.ClearCache();
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");
            builder.AddMarkupContent(2, "<div class=\"card-header gradient-header text-light py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-bolt mr-1\"></i>Λειτουργίες Οργανογράμματος</h4></div>");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card-body p-2");

            //Initialization
            builder.OpenComponent<InitializationApografiOrganogramma>(5);
            builder.CloseComponent();

            //Auth Options File
            AddFieldSetForm(builder, 6, "Λήψη Αρχείου Ρυθμίσεων AuthServer",
                ButtonContent(null, "fa-download", "Λήψη Αρχείου Ρυθμίσεων",
                    EventCallback.Factory.Create<MouseEventArgs>(this, onGetAuthOptionsFileClicked)));

            // Employee import is a self-contained child component with no parameters, placed
            // between the settings download and the employee file download.
            builder.OpenComponent<ImportErgazomenousFromFile>(7);
            builder.CloseComponent();

            //Get Ergazomenoi Auth File
            AddFieldSetForm(builder, 8, "Λήψη Αρχείου Εργαζομένων",
                ButtonContent("Αρχείο Εργαζομένων για εισαγωγή στον Auth Server.", "fa-download", "Λήψη Αρχείου Εργαζομένων",
                    EventCallback.Factory.Create<MouseEventArgs>(this, onGetErgazomenoiAuthFileClicked)));

            //Export Organogramma Data
            AddFieldSetForm(builder, 9, "Εξαγωγή Δεδομένων Εφαρμογής Οργανογράμματος",
                ButtonContent("Για εισαγωγή στο Web Προσωπικό", "fa-download", "Εξαγωγή Δεδομένων",
                    EventCallback.Factory.Create<MouseEventArgs>(this, onExportOrganogrammaDataClicked)));

            //Data Checks
            AddFieldSetForm(builder, 10, "Έλεγχοι Δεδομένων", contentBuilder =>
            {
                // This fragment renders inside EgFieldSet, so its sequence numbers start at 0
                // independently, and the data checks action is a plain link to another page rather
                // than a button.
                contentBuilder.AddMarkupContent(0, "<p class=\"mb-1 text-secondary\">Έλεγχοι Δεδομένων Εφαρμογής Οργανογράμματος</p>");
                contentBuilder.AddMarkupContent(1, "<a class=\"btn btn-sm btn-primary\" href=\"/Diaxeirisi/DatachecksOrganogramma\"><i class=\"fas fa-search\"></i> Έλεγχοι Δεδομένων</a>");
            });

            //Clear Cache
            AddFieldSetForm(builder, 11, "Καθαρισμός Cache",
                ButtonContent("Καθαρισμός Cache. Απαιτείται όταν υπάρχει μεταβολή δεδομένων χωρίς χρήση του WebApi (π.χ. απευθείας αλλαγές στην Βάση) ώστε το WebApi να παρέχει έγκυρα δεδομένα.",
                    "fa-broom", "Καθαρισμός",
                    EventCallback.Factory.Create<MouseEventArgs>(this, onClearCacheClicked)));

            //Force Edit Version
            builder.OpenComponent<ForceEditVersion>(12);
            // ForceEditVersion comes last and sits outside any AddFieldSetForm wrapper, so its
            // layout is up to that component.
            builder.CloseComponent();

            // Closes the card-body div, then the outer card div.
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each call opens a region keyed by the caller's sequence, so the fixed inner numbers 0 to
        /// 7 repeat across calls without clashing in one builder's diff.
        /// </summary>
        private static void AddFieldSetForm(RenderTreeBuilder builder, int sequence, string label, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "form");
            builder.AddAttribute(1, "class", "form container-fluid mb-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.OpenComponent<EgFieldSet>(4);
            builder.AddAttribute(5, "Label", label);
            builder.AddAttribute(6, "Class", "col-12");
            builder.AddAttribute(7, "Content", content);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Returns a fragment closing over the arguments; when description is null the paragraph is
        /// skipped, so the auth settings form shows only the button.
        /// </summary>
        private static RenderFragment ButtonContent(string? description, string iconClass, string text, EventCallback<MouseEventArgs> onClick) => contentBuilder =>
        {
            if (description != null)
            {
                contentBuilder.AddMarkupContent(0, $"<p class=\"mb-1 text-secondary\">{description}</p>");
            }
            contentBuilder.OpenElement(1, "button");
            contentBuilder.AddAttribute(2, "class", "btn btn-sm btn-primary");
            contentBuilder.AddAttribute(3, "type", "button");
            contentBuilder.AddAttribute(4, "onclick", onClick);
            // The icon class is appended to fas, so fa-download yields an i element with classes
            // fas fa-download, followed by the text.
            contentBuilder.AddMarkupContent(5, $"<i class=\"fas {iconClass}\"></i> {text}");
            contentBuilder.CloseElement();
        };
    }
}
