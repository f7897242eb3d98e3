/*
 * Builds the render tree for the leave request page by hand, with two alternative layouts chosen
 * by IsKioskMode. The kiosk layout has a compact header with a home button. The normal layout has
 * a coloured card with a back button, an error list, and an actions and reports bar. Both show a
 * loader and an EditForm, but only once _editContext and Model both exist. After either layout,
 * the page always adds the same set of confirmation dialogs. Each dialog's visibility is read from
 * Dialogs and its answer is sent back through _OnConfirmationResultReceived, together with the
 * same key string and an AitisiAdeiasActions value. Two modals follow, one for per-day absence
 * percentages of a unit and one for declaring substitutes.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components.Routing;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Anapliroseis;



namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

[Authorize]
public partial class AitisiAdeias : ComponentBase, IDisposable
{
    /// <summary>
    /// Renders the whole page into builder. The integer passed to each builder call is a sequence
    /// number, and Blazor's diff matches frames by it. The kiosk branch uses 4–26, the card branch
    /// 289–341 and the shared dialogs 724 onward, so each call site keeps its own number. Adding or
    /// moving a frame needs a fresh number that no other call site uses.
    /// </summary>
    private void BuildAitisiAdeiasPage(RenderTreeBuilder builder)
    {
        // The browser title is only set once Model is loaded; until then no PageTitle component is
        // emitted at all.
        if (Model != null)
        {
            builder.OpenComponent<PageTitle>(0);
            // The title fragment writes the fixed label and then Model.Id, so a request with Id 12
            // gets that label followed by 12.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Αίτηση Αδείας ");
                titleBuilder.AddContent(3, Model.Id);
            }));
            builder.CloseComponent();
        }

        // Kiosk mode replaces the whole card layout below with a flat header plus a section. The
        // error list, back button, actions bar and report menu exist only in the else branch.
        if (IsKioskMode)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "kiosk-header d-flex align-items-center");
            builder.OpenElement(6, "span");
            builder.AddMarkupContent(7, "<i class=\"fas fa-umbrella-beach mr-1\"></i> ");
            // Model?.Id == 0 is true only when Model exists and its Id is 0. A null Model yields
            // null == 0, which is false, so the header then gets false just like a saved request
            // with Id 5.
            builder.AddContent(8, UIUtils.PageHeaderTitle("Αίτησης Αδείας: ", "", Model?.Id == 0));
            builder.CloseElement();
            if (Model != null)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "d-flex align-items-center justify-content-start");
                builder.OpenElement(11, "span");
                // The status text is the description attribute of the KatastasiAitisis enum value,
                // not its identifier.
                builder.AddContent(12, EnumHelper.GetDescription(Model.KatastasiAitisis));
                builder.CloseElement();
                // The fully-revoked badge depends only on
                // AdeiaExtensions.IsAitisiAdeiaPlirosAnaklitea, so it can appear alongside any
                // status text.
                if (AdeiaExtensions.IsAitisiAdeiaPlirosAnaklitea(Model))
                {
                    builder.AddMarkupContent(13, "<span class=\"badge badge-warning ml-3 py-1 text-light\">ΠΛΗΡΩΣ ΑΝΑΚΛΗΜΕΝΗ</span>");
                }
                builder.CloseElement();
            }
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "class", "d-inline-flex align-items-center btn btn-outline-light btn-sm ml-auto mb-0 p-2 home-button");
            // EventCallback.Factory.Create with this as receiver makes Blazor re-render this
            // component after NavigateHome runs.
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigateHome()));
            builder.AddMarkupContent(17, "<i class=\"fas fa-home fa-2x px-2\"></i> ΕΠΙΣΤΡΟΦΗ ΣΤΗΝ ΑΡΧΙΚΗ ΣΕΛΙΔΑ\r\n        ");
            builder.CloseElement();
            // This closes the kiosk-header div opened at sequence 4; the span, the optional status
            // div and the button were already closed inside it.
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n    ");
            builder.OpenElement(19, "section");
            builder.AddAttribute(20, "class", "kiosk-adeia");
            // The loader is emitted before the form check and bound to IsLoading, so it shows even
            // while Model or _editContext is still null.
            builder.OpenComponent<EgLoader>(21);
            builder.AddAttribute(22, "IsLoading", IsLoading);
            builder.CloseComponent();
            // Without both an edit context and a model, nothing but the loader is rendered inside
            // the section.
            if (_editContext != null && Model != null)
            {
                // The not-yet-submitted warning needs both status Nea and a positive Id. A request
                // still at Id 0 gets no warning, even though it is in Nea.
                if (Model.KatastasiAitisis == KatastasiAitisis.Nea && Model.Id > 0)
                {
                    builder.AddMarkupContent(23, "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>\r\n                    <span>\r\n                        Η αίτηση σας έχει αποθηκευθεί, αλλά δεν έχει Υποβληθεί ακόμα. Για να την Υποβολή της παρακαλώ πατήστε του Κουμπί\r\n                        <strong>\"Υποβολή\"</strong> στο κάτω-δεξιά μέρος της οθόνης.\r\n                    </span></div>");
                }
                // EditContext is passed instead of Model; EditForm accepts exactly one of the two,
                // and _editContext was checked non-null just above.
                builder.OpenComponent<EditForm>(24);
                builder.AddAttribute(25, "EditContext", _editContext);
                // The fragment ignores the EditContext argument, so RenderAitisiAdeiasBody works against
                // _editContext directly.
                builder.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(context => RenderAitisiAdeiasBody));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        else
        {
            // The card branch starts its sequence numbers at 289 so its frames never share numbers
            // with the kiosk branch.
            builder.OpenElement(289, "section");
            // The error list block is skipped when Errors is null or empty, leaving no empty
            // spacer div behind.
            if (Errors != null && Errors.Any())
            {
                builder.OpenElement(290, "div");
                builder.AddAttribute(291, "class", "col-12 mt-2 mb-1");
                builder.AddAttribute(292, "style", "padding-right: 0px; padding-left: 0px;");
                builder.OpenComponent<ErrorList>(293);
                builder.AddAttribute(294, "Errors", Errors);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.OpenElement(295, "div");
            builder.AddAttribute(296, "class", "card mt-0");
            builder.OpenElement(297, "div");
            // The header colour class is "bg-" plus whatever AdeiesUtils.KatastasiAitisisToColor
            // returns. It receives a nullable status, so with no Model it is called with null.
            builder.AddAttribute(298, "class", "card-header text-light d-flex align-items-center justify-content-between bg-" + AdeiesUtils.KatastasiAitisisToColor(Model?.KatastasiAitisis));
            builder.OpenElement(299, "div");
            builder.AddAttribute(300, "class", "d-flex align-items-center");
            builder.OpenElement(301, "button");
            builder.AddAttribute(302, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            // The back button calls NavigateBack, where the kiosk layout instead offers
            // NavigateHome.
            builder.AddAttribute(303, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigateBack()));
            builder.AddMarkupContent(304, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
            builder.AddMarkupContent(305, "\r\n                    ");
            builder.OpenElement(306, "div");
            builder.AddAttribute(307, "class", "card-title d-flex align-items-center justify-content-between mb-0");
            builder.OpenElement(308, "h4");
            builder.AddAttribute(309, "class", "card-title d-flex align-items-center justify-content-start mb-0");
            builder.AddMarkupContent(310, "<i class=\"fas fa-umbrella-beach mr-1\"></i> ");
            builder.AddContent(311, UIUtils.PageHeaderTitle("Αίτησης Αδείας: ", "", Model?.Id == 0));
            if (Model != null)
            {
                builder.OpenElement(312, "div");
                builder.AddAttribute(313, "class", "d-flex align-items-center justify-content-start");
                builder.OpenElement(314, "span");
                builder.AddContent(315, EnumHelper.GetDescription(Model.KatastasiAitisis));
                builder.CloseElement();
                if (AdeiaExtensions.IsAitisiAdeiaPlirosAnaklitea(Model))
                {
                    builder.AddMarkupContent(316, "<span class=\"badge badge-warning ml-3 py-1 text-light\">ΠΛΗΡΩΣ ΑΝΑΚΛΗΜΕΝΗ</span>");
                }
                builder.CloseElement();
            }
            // These three closes end, in order, the h4, the card-title div opened at 306 and the
            // flex div opened at 299. The card-header itself stays open for the actions bar.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // Actions and printouts appear only for a stored request whose status has an
            // underlying int value above zero. If Model is null, Model?.Id > 0 is false and the &&
            // stops before the cast dereferences Model.
            if (Model?.Id > 0 && (int)Model.KatastasiAitisis > 0)
            {
                builder.OpenElement(317, "div");
                builder.AddAttribute(318, "class", "d-flex");
                builder.OpenComponent<ActionsHandler>(319);
                // ActionsHandler receives the Actions collection as is; which buttons it shows is
                // decided there, not here.
                builder.AddAttribute(320, "Actions", Actions);
                builder.CloseComponent();
                builder.AddMarkupContent(321, "\r\n                        ");
                builder.OpenComponent<TelerikMenu<ReportMenuItem>>(322);
                builder.AddAttribute(323, "Data", AitisiReports);
                builder.AddAttribute(324, "Class", "btn btn-outline-light btn-sm mb-0 p-0");
                // ItemsField names the property of ReportMenuItem that holds child items, which
                // lets the menu build nested levels from AitisiReports.
                builder.AddAttribute(325, "ItemsField", "SubSectionList");
                builder.AddAttribute(326, "ItemTemplate", (RenderFragment<ReportMenuItem>)(item => itemBuilder =>
                {
                    // For an item with IsVisible false the template writes nothing, so that entry
                    // has no link or text.
                    if (item.IsVisible)
                    {
                        itemBuilder.OpenElement(327, "a");
                        itemBuilder.AddAttribute(328, "href", item.Page);
                        itemBuilder.AddAttribute(329, "class", "text-primary");
                        // Report links open in a new browser tab, so the form being edited stays
                        // in place.
                        itemBuilder.AddAttribute(330, "target", "_blank");
                        itemBuilder.AddMarkupContent(331, "<i class=\"fas fa-print\"></i> ");
                        itemBuilder.AddContent(332, item.Section);
                        itemBuilder.CloseElement();
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }
            // This closes the card-header div opened at 297; the card body follows as its sibling.
            builder.CloseElement();
            builder.AddMarkupContent(333, "\r\n            ");
            builder.OpenElement(334, "div");
            builder.AddAttribute(335, "class", "card-body px-1");
            builder.OpenComponent<EgLoader>(336);
            builder.AddAttribute(337, "IsLoading", IsLoading);
            builder.CloseComponent();
            // This uses the same guard as the kiosk branch. The ChildContent here renders
            // RenderForm rather than RenderAitisiAdeiasBody, and it likewise ignores the context
            // argument.
            if (_editContext != null && Model != null)
            {
                if (Model.KatastasiAitisis == KatastasiAitisis.Nea && Model.Id > 0)
                {
                    builder.AddMarkupContent(338, "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>\r\n                            <span>\r\n                                Η αίτηση σας έχει αποθηκευθεί, αλλά δεν έχει Υποβληθεί ακόμα. Για να την Υποβολή της παρακαλώ πατήστε του Κουμπί\r\n                                <strong>\"Υποβολή\"</strong> στο κάτω-δεξιά μέρος της οθόνης.\r\n                            </span></div>");
                }
                builder.OpenComponent<EditForm>(339);
                builder.AddAttribute(340, "EditContext", _editContext);
                builder.AddAttribute(341, "ChildContent", (RenderFragment<EditContext>)(context => RenderForm));
                builder.CloseComponent();
            }
            // These three closes end the card-body, the card div and the outer section, in that
            // order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // The dialogs are emitted in both layouts. Each one reads Visible from Dialogs under a key
        // and passes that same key string to _OnConfirmationResultReceived. The key in Visible and
        // in both callbacks must therefore match, for whatever resets the flag to work.
        builder.OpenComponent<ConfirmationDialog>(724);
        builder.AddAttribute(725, "Visible", Dialogs["IsAkirosiDialogOpen"]);
        // Confirm passes true and cancel passes false. Both carry the action, so one handler
        // serves every dialog.
        builder.AddAttribute(726, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsAkirosiDialogOpen", AitisiAdeiasActions.Akirosi)));
        builder.AddAttribute(727, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsAkirosiDialogOpen", AitisiAdeiasActions.Akirosi)));
        builder.AddAttribute(728, "ConfirmText", "Πρόκειται να ακυρωθεί η αίτηση αδείας. Είστε σίγουροι;");
        // ConfirmTitle falls back to an empty string when the enum value has no description.
        builder.AddAttribute(729, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.Akirosi) ?? "");
        builder.CloseComponent();
        builder.AddMarkupContent(730, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(731);
        builder.AddAttribute(732, "Visible", Dialogs["IsAnairesiAkirosisDialogOpen"]);
        builder.AddAttribute(733, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsAnairesiAkirosisDialogOpen", AitisiAdeiasActions.AnairesiAkirosis)));
        builder.AddAttribute(734, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsAnairesiAkirosisDialogOpen", AitisiAdeiasActions.AnairesiAkirosis)));
        builder.AddAttribute(735, "ConfirmText", "Πρόκειται να Αναιρέσετε την Ακύρωση της αίτησης αδείας. Είστε σίγουροι;");
        builder.AddAttribute(736, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.AnairesiAkirosis) ?? "");
        builder.CloseComponent();
        builder.AddMarkupContent(737, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(738);
        builder.AddAttribute(739, "Visible", Dialogs["IsDeleteDialogOpen"]);
        // NotificationType varies per dialog (Error for delete and rejection, Info and Success
        // elsewhere), while dialogs that set none keep ConfirmationDialog's own default.
        builder.AddAttribute(740, "NotificationType", NotificationType.Error);
        builder.AddAttribute(741, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsDeleteDialogOpen", AitisiAdeiasActions.Delete)));
        builder.AddAttribute(742, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsDeleteDialogOpen", AitisiAdeiasActions.Delete)));
        builder.AddAttribute(743, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.Delete) ?? "");
        // Delete uses a Content fragment instead of ConfirmText, so it can list dependent records
        // below the question.
        builder.AddAttribute(744, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.AddMarkupContent(745, "<h6>Πρόκειται να διαγραφεί η αίτηση αδείας. Είστε σίγουροι;</h6>");
            // A null DeleteAitisiArgs counts as no dependency, so only the question is shown. When
            // the check passes, DeleteAitisiArgs is known to be non-null for the loop below.
            if (DeleteAitisiArgs?.HasDedoulevmenaDependency ?? false)
            {
                contentBuilder.AddMarkupContent(746, "<b>Με τη διαγραφή θα επαναυπολογιστούν τα παρακάτω δεδουλευμένα που σχετίζονται με την Αίτηση Αδείας:</b>\r\n            ");
                contentBuilder.OpenElement(747, "ol");
                // Each entry of DedoulevmenaPerigrafes becomes one list item. Reusing sequence
                // numbers 748–749 on every pass is allowed for frames produced by a loop.
                foreach (string perigrafi in DeleteAitisiArgs.DedoulevmenaPerigrafes)
                {
                    contentBuilder.OpenElement(748, "li");
                    contentBuilder.AddContent(749, perigrafi);
                    contentBuilder.CloseElement();
                }
                contentBuilder.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(750, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(751);
        builder.AddAttribute(752, "Visible", Dialogs["IsOlikiAnaklisiDialogOpen"]);
        builder.AddAttribute(753, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsOlikiAnaklisiDialogOpen", AitisiAdeiasActions.AnaklisiOliki)));
        builder.AddAttribute(754, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsOlikiAnaklisiDialogOpen", AitisiAdeiasActions.AnaklisiOliki)));
        builder.AddAttribute(755, "ConfirmText", "Πρόκειται να ανακληθούν πλήρως όλα τα διαστήματα αδείας. Είσαστε σίγουροι;");
        builder.AddAttribute(756, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.AnaklisiOliki) ?? "");
        builder.CloseComponent();
        builder.AddMarkupContent(757, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(758);
        builder.AddAttribute(759, "Visible", Dialogs["IsEkdosiApofasisDialogOpen"]);
        builder.AddAttribute(760, "NotificationType", NotificationType.Info);
        builder.AddAttribute(761, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsEkdosiApofasisDialogOpen", AitisiAdeiasActions.EkdosiApofasis)));
        builder.AddAttribute(762, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsEkdosiApofasisDialogOpen", AitisiAdeiasActions.EkdosiApofasis)));
        builder.AddAttribute(763, "ConfirmText", "Πρόκειται να δημιουργηθεί Πρωτόκολλο Απόφασης και να αποθηκευτούν τα Στοιχεία Απόφασης στην Αίτηση. Είσαστε σίγουροι;");
        builder.AddAttribute(764, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.EkdosiApofasis) ?? "");
        builder.CloseComponent();
        builder.AddMarkupContent(765, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(766);
        builder.AddAttribute(767, "Visible", Dialogs["IsEgkrisiDialogOpen"]);
        builder.AddAttribute(768, "NotificationType", NotificationType.Success);
        builder.AddAttribute(769, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsEgkrisiDialogOpen", AitisiAdeiasActions.Egkrisi)));
        builder.AddAttribute(770, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsEgkrisiDialogOpen", AitisiAdeiasActions.Egkrisi)));
        // The flag is true when at least one attached document is in EcheiYpovlithei. A null
        // EggrafaAdeias gives false.
        bool hasEggrafaSeAnamoni = EggrafaAdeias?.Any(e => e.KatastasiEggrafou == KatastasiEggrafou.EcheiYpovlithei) ?? false;
        // With one document in EcheiYpovlithei, the approval text gains an extra sentence saying
        // the attachments are approved along with the request. With none, an empty string is
        // inserted.
        builder.AddAttribute(771, "ConfirmText", "Πρόκειται να Εγκρίνετε την αίτηση Αδείας " + (hasEggrafaSeAnamoni ? "Τα συνημμένα Έγγραφα θα εγκριθούν αυτόματα κατά την Έγκριση" : "") + ". Είσαστε σίγουροι;");
        builder.AddAttribute(772, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.Egkrisi) ?? "");
        builder.CloseComponent();
        builder.AddMarkupContent(773, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(774);
        builder.AddAttribute(775, "Visible", Dialogs["IsAporripsiDialogOpen"]);
        builder.AddAttribute(776, "NotificationType", NotificationType.Error);
        builder.AddAttribute(777, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsAporripsiDialogOpen", AitisiAdeiasActions.Aporripsi)));
        builder.AddAttribute(778, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsAporripsiDialogOpen", AitisiAdeiasActions.Aporripsi)));
        builder.AddAttribute(779, "ConfirmText", "Πρόκειται να Απορρίψετε την αίτηση Αδείας. Είσαστε σίγουροι;");
        builder.AddAttribute(780, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.Aporripsi) ?? "");
        builder.CloseComponent();
        builder.AddMarkupContent(781, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(782);
        builder.AddAttribute(783, "Visible", Dialogs["IsYpovoliDialogOpen"]);
        builder.AddAttribute(784, "NotificationType", NotificationType.Info);
        builder.AddAttribute(785, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsYpovoliDialogOpen", AitisiAdeiasActions.Ypovoli)));
        builder.AddAttribute(786, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsYpovoliDialogOpen", AitisiAdeiasActions.Ypovoli)));
        builder.AddAttribute(787, "ConfirmText", "Πρόκειται να Υποβάλλετε την αίτηση Αδείας. Είσαστε σίγουροι;");
        builder.AddAttribute(788, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.Ypovoli) ?? "");
        builder.CloseComponent();

        // The create-and-submit dialog exists in two forms under different sequence numbers (789
        // and 796) because the branches set different attributes.
        if (IsKioskMode)
        {
            builder.OpenComponent<ConfirmationDialog>(789);
            builder.AddAttribute(790, "Visible", Dialogs["IsCreateAndYpovoliDialogOpen"]);
            builder.AddAttribute(791, "NotificationType", NotificationType.Info);
            builder.AddAttribute(792, "ConfirmButtonText", "Αποθήκευση και Υποβολή");
            // The kiosk version passes no OnCancel and no CancelButtonText. Dismissing it
            // therefore never reaches _OnConfirmationResultReceived, so there is no
            // save-without-submit path here.
            builder.AddAttribute(793, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsCreateAndYpovoliDialogOpen", AitisiAdeiasActions.CreateAndYpovoli)));
            builder.AddAttribute(794, "ConfirmText", "Θέλετε να υποβάλλετε τώρα την αίτηση σας; Με τη υποβολή η αίτηση θα πάρει πρωτόκολλο και θα κλειδώσει.");
            builder.AddAttribute(795, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.CreateAndYpovoli) ?? "");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<ConfirmationDialog>(796);
            builder.AddAttribute(797, "Visible", Dialogs["IsCreateAndYpovoliDialogOpen"]);
            builder.AddAttribute(798, "NotificationType", NotificationType.Info);
            builder.AddAttribute(799, "ConfirmButtonText", "Αποθήκευση και Υποβολή");
            builder.AddAttribute(800, "CancelButtonText", "Αποθήκευση χωρίς Υποβολή");
            // In the normal layout, cancel is labelled as saving without submitting. It calls the
            // handler with false and CreateAndYpovoli, leaving the handler to tell the two choices
            // apart.
            builder.AddAttribute(801, "OnConfirm", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(true, "IsCreateAndYpovoliDialogOpen", AitisiAdeiasActions.CreateAndYpovoli)));
            builder.AddAttribute(802, "OnCancel", EventCallback.Factory.Create(this, () => _OnConfirmationResultReceived(false, "IsCreateAndYpovoliDialogOpen", AitisiAdeiasActions.CreateAndYpovoli)));
            builder.AddAttribute(803, "ConfirmText", "Θέλετε να υποβάλλετε τώρα την αίτηση σας; Με τη υποβολή η αίτηση θα πάρει πρωτόκολλο και θα κλειδώσει.");
            builder.AddAttribute(804, "ConfirmTitle", EnumHelper.GetDescription(AitisiAdeiasActions.CreateAndYpovoli) ?? "");
            builder.CloseComponent();
        }

        // This modal is always in the tree, and its open state follows whether
        // SelectedMonadaIdGiaProvoliApousion has a value. Setting that id elsewhere opens it.
        builder.OpenComponent<Modal>(805);
        builder.AddAttribute(806, "WindowSize", "lg");
        builder.AddAttribute(807, "Title", "Προβολή Ποσοστών Απουσιών Μονάδας Ανά Ημέρα");
        builder.AddAttribute(808, "IsOpen", SelectedMonadaIdGiaProvoliApousion.HasValue);
        // Closing clears the selected unit id, which makes IsOpen false on the next render. The
        // bool argument of ModalClosed is ignored.
        builder.AddAttribute(809, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { SelectedMonadaIdGiaProvoliApousion = null; }));
        builder.AddAttribute(810, "ChildContent", (RenderFragment)(modalBuilder =>
        {
            modalBuilder.OpenComponent<ProvoliApousionLogoAdeias>(811);
            // The absence view gets the selected unit and MinImerominiaDiastimatosApo as its start
            // date, so it opens at the earliest date taken from the leave intervals.
            modalBuilder.AddAttribute(812, "MonadaId", SelectedMonadaIdGiaProvoliApousion.Value);
            modalBuilder.AddAttribute(813, "StartDate", MinImerominiaDiastimatosApo);
            modalBuilder.AddAttribute(814, "ShowMonadaIerarxikiPerigrafi", true);
            modalBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // Unlike the absence modal, this one is only added while IsDilosiAnaplirosisModalOpen is
        // true. Closing it removes the component, and its filter state, from the tree, so IsOpen
        // here is always true.
        if (IsDilosiAnaplirosisModalOpen)
        {
            builder.OpenComponent<Modal>(815);
            builder.AddAttribute(816, "WindowSize", "lg");
            builder.AddAttribute(817, "Title", "Δήλωση Αναπληρωτών μου");
            builder.AddAttribute(818, "IsOpen", IsDilosiAnaplirosisModalOpen);
            builder.AddAttribute(819, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnModalAnapliroseisClosed));
            builder.AddAttribute(820, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.OpenComponent<DilosiAnapliroseonErgazomenouMeFiltra>(821);
                modalBuilder.AddAttribute(822, "Theseis", TheseisPouEinaiProistamenosOrEpoptis);
                // After the substitutes are saved, ReloadProfileInfo runs with this as receiver,
                // so the page re-renders with the reloaded profile data.
                modalBuilder.AddAttribute(823, "SaveCompleted", EventCallback.Factory.Create(this, ReloadProfileInfo));
                modalBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
