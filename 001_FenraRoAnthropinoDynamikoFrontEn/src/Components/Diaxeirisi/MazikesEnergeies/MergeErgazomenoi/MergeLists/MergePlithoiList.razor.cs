/*
 * Renders a comparison table for a merge of employee records, taken from the Model parameter. The
 * Model's KiriaKartelaErgazomenou fills the first data column and each entry of Model.Ergazomenoi
 * adds one more column, in enumeration order. The top row shows each record's Ergazomenos.Id. Each
 * of the 17 rows after it covers one kind of linked data and puts one PlithosItem per column,
 * passing that section's Plithos and MergeAction. When a PlithosItem reports a new MergeAction,
 * the matching callback writes it back into the same DTO object and re-renders, so the Model
 * itself holds every choice made on screen.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists
{
    /// <summary>
    /// The Layout attribute names LayoutChooser as the surrounding layout; Blazor applies a
    /// component's layout attribute only when the component is rendered as a routed page, not when
    /// it is nested as a child.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class MergePlithoiList : ComponentBase
    {
        /// <summary>
        /// Must be set before the first render and must not be null. The render reads
        /// Model.KiriaKartelaErgazomenou, its Ergazomenos, Model.Ergazomenoi and every section
        /// property of every record with no null checks, so any missing link throws during
        /// rendering. Choices are written into this object in place, so a parent holding the same
        /// reference sees them without any event.
        /// </summary>
        [Parameter]
        public MergeErgazomenoiDetailDto Model { get; set; }

        /// <summary>
        /// Builds the whole table in one pass: a header row, then 17 section rows in a fixed order.
        /// Each row visits the main record first and then Model.Ergazomenoi in the same order the
        /// header used, so cells line up with their headers only while that enumeration order stays
        /// the same between the header loop and the row loops. The integer passed to each builder
        /// call is a source-position sequence number that Blazor uses to diff renders; numbers must
        /// stay fixed per position and must not be computed at run time.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            // The outer div carries the table-responsive class and the table carries table
            // table-bordered; both are plain CSS class names, so the look depends on whatever
            // stylesheet the host page loads.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "table-responsive");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "table table-bordered");
            // Header row: an empty corner cell above the label column, then one header cell for
            // the main record and one for each record in Model.Ergazomenoi.
            builder.OpenElement(4, "tr");
            // Raw markup string: the empty th sits above the column of row labels, and the
            // trailing line break and spaces become a whitespace text node.
            builder.AddMarkupContent(5, "<th></th>\r\n            ");
            builder.OpenElement(6, "th");
            builder.AddMarkupContent(7, "Εργαζόμενος με Id ");
            // Id of the main record's Ergazomenos, appended after the fixed label text; AddContent
            // renders it as text.
            builder.AddContent(8, Model.KiriaKartelaErgazomenou.Ergazomenos.Id);
            builder.CloseElement();
            // One header cell per record in Ergazomenoi. If the list is empty, the table has just
            // the label column and the main record's column.
            foreach (var ergazomenos in Model.Ergazomenoi)
            {
                // The loop body reuses sequence numbers 9–11 on every pass. Blazor expects this
                // for repeated content, and since no key is set, cells are matched to the previous
                // render by position.
                builder.OpenElement(9, "th");
                builder.AddMarkupContent(10, "Εργαζόμενος με Id ");
                builder.AddContent(11, ergazomenos.Ergazomenos.Id);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(12, "\r\n        ");
            // First section row. Every section row has this shape: a bordered label th, a
            // PlithosItem for the main record, then a PlithosItem per Ergazomenoi entry, each
            // bound to the same named section on its own record.
            builder.OpenElement(13, "tr");
            // Row label and indentation whitespace, emitted as one raw markup chunk, so the label
            // text must stay valid HTML.
            builder.AddMarkupContent(14, "<th class=\"border\">Κάρτες Ωρομέτρησης</th>\r\n            ");
            // PlithosItem is placed directly inside the tr with no td wrapper, so whatever the
            // component renders forms the row's cells.
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(15);
            // Plithos and MergeAction are read fresh on each render and passed in as parameters.
            // After a change, the re-render hands the component the value stored in the Model.
            builder.AddAttribute(16, "Plithos", Model.KiriaKartelaErgazomenou.KartesOrometrisis.Plithos);
            builder.AddAttribute(17, "MergeAction", Model.KiriaKartelaErgazomenou.KartesOrometrisis.MergeAction);
            // EventCallback with this component as receiver. When PlithosItem invokes
            // OnMergeActionChanged with a MergeAction, the lambda stores it on the main record's
            // KartesOrometrisis.
            builder.AddAttribute(18, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                // Writes straight into the DTO instead of keeping a local copy, so the Model is
                // the one place where the chosen action for this section lives.
                Model.KiriaKartelaErgazomenou.KartesOrometrisis.MergeAction = x;
                // Queues a re-render of this table so the new MergeAction flows back down into the
                // PlithosItem parameters.
                StateHasChanged();
            }));
            builder.CloseComponent();
            // One cell per other record, in the same order as the header loop, so column n of this
            // row belongs to the record named in header column n.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                // Sequence numbers 19–22 repeat on every pass, as the diff expects for loop
                // content. With two records in Ergazomenoi, this row holds one main plus two
                // looped PlithosItem instances, three in all.
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(19);
                builder.AddAttribute(20, "Plithos", ergazomenoi.KartesOrometrisis.Plithos);
                builder.AddAttribute(21, "MergeAction", ergazomenoi.KartesOrometrisis.MergeAction);
                builder.AddAttribute(22, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    // Each foreach pass gets its own ergazomenoi variable, so each lambda updates
                    // only the record it was built for, even though all of them are created in one
                    // render.
                    ergazomenoi.KartesOrometrisis.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            // Closes the first section row. With two entries in Ergazomenoi, this row has one
            // label cell and three PlithosItem components, matching the header's corner cell plus
            // three Id headers.
            builder.CloseElement();
            // Whitespace-only markup between rows; it adds text nodes and no cells.
            builder.AddMarkupContent(23, "\r\n        ");
            // Second section row, bound to Proipiresies on each record, with sequence numbers
            // 24–33.
            builder.OpenElement(24, "tr");
            builder.AddMarkupContent(25, "<th class=\"border\">Προϋπηρεσίες</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(26);
            builder.AddAttribute(27, "Plithos", Model.KiriaKartelaErgazomenou.Proipiresies.Plithos);
            builder.AddAttribute(28, "MergeAction", Model.KiriaKartelaErgazomenou.Proipiresies.MergeAction);
            // Writes the choice to the main record's Proipiresies and re-renders; the other
            // sections of the main record are left unchanged.
            builder.AddAttribute(29, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Proipiresies.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Same record order as the header; this row's looped cells use sequence numbers 30–33.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(30);
                builder.AddAttribute(31, "Plithos", ergazomenoi.Proipiresies.Plithos);
                builder.AddAttribute(32, "MergeAction", ergazomenoi.Proipiresies.MergeAction);
                builder.AddAttribute(33, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    // Updates only this record's Proipiresies; the main record and the other
                    // entries keep their own choices.
                    ergazomenoi.Proipiresies.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n        ");
            // Third section row, bound to AmoivesPoines; sequence numbers 35–44.
            builder.OpenElement(35, "tr");
            builder.AddMarkupContent(36, "<th class=\"border\">Ηθικές Ποινές/Αμοιβές</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(37);
            builder.AddAttribute(38, "Plithos", Model.KiriaKartelaErgazomenou.AmoivesPoines.Plithos);
            builder.AddAttribute(39, "MergeAction", Model.KiriaKartelaErgazomenou.AmoivesPoines.MergeAction);
            builder.AddAttribute(40, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                // Stores the main record's choice for AmoivesPoines in the Model in place.
                Model.KiriaKartelaErgazomenou.AmoivesPoines.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped cells for AmoivesPoines on each other record, numbers 41–44.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(41);
                builder.AddAttribute(42, "Plithos", ergazomenoi.AmoivesPoines.Plithos);
                builder.AddAttribute(43, "MergeAction", ergazomenoi.AmoivesPoines.MergeAction);
                builder.AddAttribute(44, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.AmoivesPoines.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(45, "\r\n        ");
            // Fourth section row, bound to YpiresiakesMetavoles; sequence numbers 46–55.
            builder.OpenElement(46, "tr");
            builder.AddMarkupContent(47, "<th class=\"border\">Υπηρεσιακές Μεταβολές</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(48);
            builder.AddAttribute(49, "Plithos", Model.KiriaKartelaErgazomenou.YpiresiakesMetavoles.Plithos);
            builder.AddAttribute(50, "MergeAction", Model.KiriaKartelaErgazomenou.YpiresiakesMetavoles.MergeAction);
            builder.AddAttribute(51, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                // The main record's YpiresiakesMetavoles takes the chosen action, then the table
                // re-renders.
                Model.KiriaKartelaErgazomenou.YpiresiakesMetavoles.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // One PlithosItem per other record for YpiresiakesMetavoles; an empty Ergazomenoi
            // leaves only the main record's cell.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(52);
                builder.AddAttribute(53, "Plithos", ergazomenoi.YpiresiakesMetavoles.Plithos);
                builder.AddAttribute(54, "MergeAction", ergazomenoi.YpiresiakesMetavoles.MergeAction);
                builder.AddAttribute(55, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.YpiresiakesMetavoles.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(56, "\r\n        ");
            // Fifth section row, bound to Entaksis; sequence numbers 57–66.
            builder.OpenElement(57, "tr");
            builder.AddMarkupContent(58, "<th class=\"border\">Εντάξεις</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(59);
            builder.AddAttribute(60, "Plithos", Model.KiriaKartelaErgazomenou.Entaksis.Plithos);
            builder.AddAttribute(61, "MergeAction", Model.KiriaKartelaErgazomenou.Entaksis.MergeAction);
            builder.AddAttribute(62, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Entaksis.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped Entaksis cells; each lambda captures its own record, so a change lands only
            // on that record.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(63);
                builder.AddAttribute(64, "Plithos", ergazomenoi.Entaksis.Plithos);
                builder.AddAttribute(65, "MergeAction", ergazomenoi.Entaksis.MergeAction);
                builder.AddAttribute(66, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.Entaksis.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(67, "\r\n        ");
            // Sixth section row, bound to Apospasis; sequence numbers 68–77.
            builder.OpenElement(68, "tr");
            builder.AddMarkupContent(69, "<th class=\"border\">Αποσπάσεις</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(70);
            builder.AddAttribute(71, "Plithos", Model.KiriaKartelaErgazomenou.Apospasis.Plithos);
            builder.AddAttribute(72, "MergeAction", Model.KiriaKartelaErgazomenou.Apospasis.MergeAction);
            builder.AddAttribute(73, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Apospasis.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped Apospasis cells use numbers 74–77 on every pass.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(74);
                builder.AddAttribute(75, "Plithos", ergazomenoi.Apospasis.Plithos);
                builder.AddAttribute(76, "MergeAction", ergazomenoi.Apospasis.MergeAction);
                builder.AddAttribute(77, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.Apospasis.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(78, "\r\n        ");
            // Seventh section row, bound to Topothetiseis; sequence numbers 79–88.
            builder.OpenElement(79, "tr");
            builder.AddMarkupContent(80, "<th class=\"border\">Τοποθετήσεις</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(81);
            builder.AddAttribute(82, "Plithos", Model.KiriaKartelaErgazomenou.Topothetiseis.Plithos);
            builder.AddAttribute(83, "MergeAction", Model.KiriaKartelaErgazomenou.Topothetiseis.MergeAction);
            builder.AddAttribute(84, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Topothetiseis.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped Topothetiseis cells, in header order.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(85);
                builder.AddAttribute(86, "Plithos", ergazomenoi.Topothetiseis.Plithos);
                builder.AddAttribute(87, "MergeAction", ergazomenoi.Topothetiseis.MergeAction);
                builder.AddAttribute(88, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.Topothetiseis.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(89, "\r\n        ");
            // Eighth section row, bound to Anapiries; sequence numbers 90–99.
            builder.OpenElement(90, "tr");
            builder.AddMarkupContent(91, "<th class=\"border\">Αναπηρίες</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(92);
            builder.AddAttribute(93, "Plithos", Model.KiriaKartelaErgazomenou.Anapiries.Plithos);
            builder.AddAttribute(94, "MergeAction", Model.KiriaKartelaErgazomenou.Anapiries.MergeAction);
            builder.AddAttribute(95, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Anapiries.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped Anapiries cells; any record whose Anapiries is null throws here during
            // render.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(96);
                builder.AddAttribute(97, "Plithos", ergazomenoi.Anapiries.Plithos);
                builder.AddAttribute(98, "MergeAction", ergazomenoi.Anapiries.MergeAction);
                builder.AddAttribute(99, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.Anapiries.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(100, "\r\n        ");
            // Ninth section row, bound to ProsopikaEggrafa; sequence numbers 101–110.
            builder.OpenElement(101, "tr");
            builder.AddMarkupContent(102, "<th class=\"border\">Προσωπικά Έγγραφα</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(103);
            builder.AddAttribute(104, "Plithos", Model.KiriaKartelaErgazomenou.ProsopikaEggrafa.Plithos);
            builder.AddAttribute(105, "MergeAction", Model.KiriaKartelaErgazomenou.ProsopikaEggrafa.MergeAction);
            builder.AddAttribute(106, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.ProsopikaEggrafa.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped ProsopikaEggrafa cells, one per other record.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(107);
                builder.AddAttribute(108, "Plithos", ergazomenoi.ProsopikaEggrafa.Plithos);
                builder.AddAttribute(109, "MergeAction", ergazomenoi.ProsopikaEggrafa.MergeAction);
                builder.AddAttribute(110, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.ProsopikaEggrafa.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(111, "\r\n        ");
            // Tenth section row, bound to Eggrafa; sequence numbers 112–121. It is a separate
            // property from ProsopikaEggrafa and has its own MergeAction.
            builder.OpenElement(112, "tr");
            builder.AddMarkupContent(113, "<th class=\"border\">Έγγραφα</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(114);
            builder.AddAttribute(115, "Plithos", Model.KiriaKartelaErgazomenou.Eggrafa.Plithos);
            builder.AddAttribute(116, "MergeAction", Model.KiriaKartelaErgazomenou.Eggrafa.MergeAction);
            builder.AddAttribute(117, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Eggrafa.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped Eggrafa cells; each callback writes to that record's Eggrafa only.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(118);
                builder.AddAttribute(119, "Plithos", ergazomenoi.Eggrafa.Plithos);
                builder.AddAttribute(120, "MergeAction", ergazomenoi.Eggrafa.MergeAction);
                builder.AddAttribute(121, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.Eggrafa.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(122, "\r\n        ");
            // Eleventh section row, bound to ArcheiaErgani; sequence numbers 123–132.
            builder.OpenElement(123, "tr");
            builder.AddMarkupContent(124, "<th class=\"border\">Αρχεία Εργάνη</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(125);
            builder.AddAttribute(126, "Plithos", Model.KiriaKartelaErgazomenou.ArcheiaErgani.Plithos);
            builder.AddAttribute(127, "MergeAction", Model.KiriaKartelaErgazomenou.ArcheiaErgani.MergeAction);
            builder.AddAttribute(128, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.ArcheiaErgani.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped ArcheiaErgani cells, in header order.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(129);
                builder.AddAttribute(130, "Plithos", ergazomenoi.ArcheiaErgani.Plithos);
                builder.AddAttribute(131, "MergeAction", ergazomenoi.ArcheiaErgani.MergeAction);
                builder.AddAttribute(132, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.ArcheiaErgani.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(133, "\r\n        ");
            // Twelfth section row, bound to ArcheiaApd; sequence numbers 134–143.
            builder.OpenElement(134, "tr");
            builder.AddMarkupContent(135, "<th class=\"border\">Αρχεία ΑΠΔ</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(136);
            builder.AddAttribute(137, "Plithos", Model.KiriaKartelaErgazomenou.ArcheiaApd.Plithos);
            builder.AddAttribute(138, "MergeAction", Model.KiriaKartelaErgazomenou.ArcheiaApd.MergeAction);
            builder.AddAttribute(139, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.ArcheiaApd.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped ArcheiaApd cells, one per other record.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(140);
                builder.AddAttribute(141, "Plithos", ergazomenoi.ArcheiaApd.Plithos);
                builder.AddAttribute(142, "MergeAction", ergazomenoi.ArcheiaApd.MergeAction);
                builder.AddAttribute(143, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.ArcheiaApd.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(144, "\r\n        ");
            // Thirteenth section row, bound to ApofasisKlimakion; sequence numbers 145–154.
            builder.OpenElement(145, "tr");
            builder.AddMarkupContent(146, "<th class=\"border\">Αποφάσεις Κλιμακίων</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(147);
            builder.AddAttribute(148, "Plithos", Model.KiriaKartelaErgazomenou.ApofasisKlimakion.Plithos);
            builder.AddAttribute(149, "MergeAction", Model.KiriaKartelaErgazomenou.ApofasisKlimakion.MergeAction);
            builder.AddAttribute(150, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.ApofasisKlimakion.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped ApofasisKlimakion cells; numbers 151–154 repeat on each pass.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(151);
                builder.AddAttribute(152, "Plithos", ergazomenoi.ApofasisKlimakion.Plithos);
                builder.AddAttribute(153, "MergeAction", ergazomenoi.ApofasisKlimakion.MergeAction);
                builder.AddAttribute(154, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.ApofasisKlimakion.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(155, "\r\n        ");
            // Fourteenth section row, bound to ApofasisVathmon; sequence numbers 156–165.
            builder.OpenElement(156, "tr");
            builder.AddMarkupContent(157, "<th class=\"border\">Αποφάσεις Βαθμών</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(158);
            builder.AddAttribute(159, "Plithos", Model.KiriaKartelaErgazomenou.ApofasisVathmon.Plithos);
            builder.AddAttribute(160, "MergeAction", Model.KiriaKartelaErgazomenou.ApofasisVathmon.MergeAction);
            builder.AddAttribute(161, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.ApofasisVathmon.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped ApofasisVathmon cells, one per other record.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(162);
                builder.AddAttribute(163, "Plithos", ergazomenoi.ApofasisVathmon.Plithos);
                builder.AddAttribute(164, "MergeAction", ergazomenoi.ApofasisVathmon.MergeAction);
                builder.AddAttribute(165, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.ApofasisVathmon.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(166, "\r\n        ");
            // Fifteenth section row, bound to Dedouleumena; sequence numbers 167–176.
            builder.OpenElement(167, "tr");
            builder.AddMarkupContent(168, "<th class=\"border\">Δεδουλευμένα</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(169);
            builder.AddAttribute(170, "Plithos", Model.KiriaKartelaErgazomenou.Dedouleumena.Plithos);
            builder.AddAttribute(171, "MergeAction", Model.KiriaKartelaErgazomenou.Dedouleumena.MergeAction);
            builder.AddAttribute(172, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Dedouleumena.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped Dedouleumena cells, in header order.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(173);
                builder.AddAttribute(174, "Plithos", ergazomenoi.Dedouleumena.Plithos);
                builder.AddAttribute(175, "MergeAction", ergazomenoi.Dedouleumena.MergeAction);
                builder.AddAttribute(176, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.Dedouleumena.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(177, "\r\n        ");
            // Sixteenth section row, bound to Adeies; sequence numbers 178–187.
            builder.OpenElement(178, "tr");
            builder.AddMarkupContent(179, "<th class=\"border\">Άδειες</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(180);
            builder.AddAttribute(181, "Plithos", Model.KiriaKartelaErgazomenou.Adeies.Plithos);
            builder.AddAttribute(182, "MergeAction", Model.KiriaKartelaErgazomenou.Adeies.MergeAction);
            builder.AddAttribute(183, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.Adeies.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped Adeies cells; each writes back only to its own record's Adeies.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(184);
                builder.AddAttribute(185, "Plithos", ergazomenoi.Adeies.Plithos);
                builder.AddAttribute(186, "MergeAction", ergazomenoi.Adeies.MergeAction);
                builder.AddAttribute(187, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.Adeies.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(188, "\r\n        ");
            // Last section row, bound to KatastasisFMY; sequence numbers 189–198. With two
            // Ergazomenoi entries, the table now holds 17 × 3 = 51 PlithosItem components in
            // total.
            builder.OpenElement(189, "tr");
            builder.AddMarkupContent(190, "<th class=\"border\">Καταστάσεις ΦΜΥ</th>\r\n            ");
            builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(191);
            builder.AddAttribute(192, "Plithos", Model.KiriaKartelaErgazomenou.KatastasisFMY.Plithos);
            builder.AddAttribute(193, "MergeAction", Model.KiriaKartelaErgazomenou.KatastasisFMY.MergeAction);
            builder.AddAttribute(194, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
            {
                Model.KiriaKartelaErgazomenou.KatastasisFMY.MergeAction = x;
                StateHasChanged();
            }));
            builder.CloseComponent();
            // Looped KatastasisFMY cells, one per other record, closing out the column layout set
            // by the header.
            foreach (var ergazomenoi in Model.Ergazomenoi)
            {
                builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists.PlithosItem>(195);
                builder.AddAttribute(196, "Plithos", ergazomenoi.KatastasisFMY.Plithos);
                builder.AddAttribute(197, "MergeAction", ergazomenoi.KatastasisFMY.MergeAction);
                builder.AddAttribute(198, "OnMergeActionChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.MergeAction>(this, x =>
                {
                    ergazomenoi.KatastasisFMY.MergeAction = x;
                    StateHasChanged();
                }));
                builder.CloseComponent();
            }
            // Closes the last row, then the table, then the outer div. Opens and closes must pair
            // exactly, or the builder's frame tree no longer matches the element structure.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
