/*
 * Renders a menu page of links to bulk-action pages, grouped into three cards, and chooses which
 * cards to show from the current user's role. Two role properties read the role from the injected
 * app-state service. BuildRenderTree writes the page title, then a section holding each card whose
 * role check passes. The cards are static markup: they contain only links and text and have no
 * handlers or state of their own. A user who passes neither role check sees the title and an empty
 * section.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies
{
    /// <summary>
    /// Reached at the route shown. The personnel card also links to the contract-update page served
    /// by the other component at its route.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/MazikesEnergeiesMisthodosia")]
    public class MazikesEnergeiesMisthodosiaList : ComponentBase
    {
        /// <summary>
        /// Read only through the two role properties below. The null-conditional access there means
        /// a missing service or user does not throw.
        /// </summary>
        [Inject] private IMisthodosiaAppStateService _appStateService { get; set; }

        /// <summary>
        /// True for the roles Diacheiristis, DieuthyntisProsopikou and Admin. If the service or its
        /// User is null, each comparison is false, so the result is false.
        /// </summary>
        private bool CanUserSeeProsopiko
        {
            get
            {
                // The role is read again for each comparison, and the checks short-circuit at the
                // first match.
                return _appStateService?.User?.Role == AppRole.Diacheiristis ||
                   _appStateService?.User?.Role == AppRole.DieuthyntisProsopikou ||
                   _appStateService?.User?.Role == AppRole.Admin;
            }
        }

        /// <summary>
        /// True for the roles Diacheiristis, DieuthyntisMisthodosias and Admin. It shares
        /// Diacheiristis and Admin with CanUserSeeProsopiko and differs only in the third role.
        /// </summary>
        private bool CanUserSeeMisthodosia
        {
            get
            {
                // As above, a null service or user makes every comparison false.
                return _appStateService?.User?.Role == AppRole.Diacheiristis ||
                   _appStateService?.User?.Role == AppRole.DieuthyntisMisthodosias ||
                   _appStateService?.User?.Role == AppRole.Admin;
            }
        }

        /// <summary>
        /// Builds the page from three optional markup blocks. Diacheiristis and Admin see all three
        /// cards. A DieuthyntisProsopikou user sees the first and second cards, and a
        /// DieuthyntisMisthodosias user sees the second and third. Any other role, or no user, sees
        /// only the title and an empty section.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The title is rendered before the section and does not depend on role.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Μαζικές Ενέργειες");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");
            // The section is opened whatever the role, so its closing call at the end must stay
            // outside every condition.
            builder.OpenElement(4, "section");
            // The first card holds links to personnel-related bulk pages under two route prefixes,
            // including the contract-update page.
            if (CanUserSeeProsopiko)
            {
                // The sequence number 5 belongs to this block only. The numbers 6 and 7 that
                // follow keep each conditional block distinct for Blazor's diffing.
                builder.AddMarkupContent(5, "<div class=\"card\"><div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-layer-group\"></i> Μαζικές Ενέργειες</h4></div>\r\n            <div class=\"card-body\"><div class=\"d-flex flex-row flex-wrap\"><a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiEnarksiErgazomenon\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Έναρξη Εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fa-solid fa-play fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiEpanenarksiErgazomenon\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Επανέναρξη Εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fa-solid fa-play fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiLiksiErgazomenon\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Λήξη Εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fa-solid fa-stop fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiParatasiErgazomenon\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Παράταση Εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-layer-group fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/AnathesiOrariou\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Ανάθεση Ωραρίου σε Εργαζομένους</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-object-group fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MergeErgazomenous\"><strong class=\"fw-bold text-primary fs-5\">Συγχώνευση Εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-object-group fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/EnimerosiSymvasiErgani\"><strong class=\"fw-bold text-primary fs-5\">Ενημέρωση Ποσών Σύμβασης Εργάνη</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-euro-sign fa-lg\"></i></span></a>\r\n                    <div class=\"bg-white shadow-lg rounded p-2 d-flex flex-column mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\"><a class=\"d-flex align-items-center justify-content-between\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiAntistoixisiEidonAdeiasAitiseon\"><strong class=\"fw-bold text-primary fs-5\">Αντικατάσταση Ειδών Αδείας στις Αιτήσεις Αδειών</strong>\r\n                            <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-laptop-code fa-lg\"></i></span></a>\r\n                        <p class=\"m-0\">\r\n                            Με την ενεργεια αυτή θα αντικαταστήσουμε Είδη αδείας με κάποια άλλα Είδη Αδείας στα διαστήματα των Αιτήσεων Αδειών.\r\n                        </p></div>\r\n\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiAllagiKladonKaiKlimakion\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Αλλαγή Κλάδων και Ειδικοτήτων Εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-layer-group fa-lg\"></i></span></a>\r\n\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiProsthikiEtiketon\"><strong class=\"fw-bold text-primary fs-5\">Μαζική προσθήκη ετικετών</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-layer-group fa-lg\"></i></span></a></div></div></div>");
            }
            // The document card needs either permission, so a user with only one of the two roles
            // still sees it.
            if (CanUserSeeProsopiko || CanUserSeeMisthodosia)
            {
                builder.AddMarkupContent(6, "<div class=\"card\"><div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-layer-group\"></i> Μαζικές Ενέργειες Εγγράφων</h4></div>\r\n            <div class=\"card-body\"><div class=\"d-flex flex-row flex-wrap\"><a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiProsthikiEggrafou\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Προσθήκη Εγγράφου</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"far fa-copy fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiLipsiEggrafon\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Λήψη Εγγράφων Εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-layer-group fa-lg\"></i></span></a></div></div></div>");
            }
            // The payroll card is limited to roles that pass CanUserSeeMisthodosia.
            if (CanUserSeeMisthodosia)
            {
                builder.AddMarkupContent(7, "<div class=\"card\"><div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-layer-group\"></i> Μαζικές Ενέργειες Μισθοδοσίας</h4></div>\r\n            <div class=\"card-body\"><div class=\"d-flex flex-row flex-wrap\"><a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/DimiourgiaParametronYpologismouMisthodosias\"><strong class=\"fw-bold text-primary fs-5\">Δημιουργία Παραμέτρων Υπολογισμού</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-calculator fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiAnathesiApd\"><strong class=\"fw-bold text-primary fs-5\">Μαζική Ανάθεση ΑΠΔ σε συμβάσεις εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-layer-group fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/AnathesiProtyponMisthodosias\"><strong class=\"fw-bold text-primary fs-5\">Ανάθεση Προτύπων Μισθοδοσίας</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-file-invoice fa-lg\"></i></span></a>\r\n                    <a class=\"bg-white shadow-lg rounded p-2 d-flex align-items-center justify-content-between mr-2 mb-2\" style=\"width: calc(50% - 0.75rem);\" href=\"/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiProsthikiStixionMisthodosias\"><strong class=\"fw-bold text-primary fs-5\">Μαζική προσθήκη στοιχείων μισθοδοσίας σε συμβάσεις εργαζομένων</strong>\r\n                        <span class=\"btn btn-sm btn-primary m-0 ml-2\"><i class=\"fas fa-file-invoice fa-lg\"></i></span></a></div></div></div>");
            }
            // Closes the section opened above. It is reached for every role because no condition
            // encloses it.
            builder.CloseElement();
        }
    }
}
