/*
 * Edits the Ergani-system data of the contract being edited, reading and writing
 * SymvaseisStateService.EditSymvasi.SymvasiErgani in place from both the form bindings and the
 * schedule-proposal handlers. On initialisation it takes the earliest contract start date as the
 * hiring date, seeds prior-service years for a record whose Id is 0, loads the weekday options and
 * fetches the employee's matching schedule through _GetOrarioSymvasis. While no Ergani record
 * exists, the markup shows only a create button. OnCreateStoixeiaErganiClicked builds the record
 * and pre-fills schedule fields from the schedule, after which the two-tab form appears. The
 * markup is built by hand with RenderTreeBuilder: each Render* helper opens its own region, and
 * AddBinding and AddComponentValue wire value/change pairs using two and three sequence numbers
 * respectively.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Sotsera.Blazor.Toaster.Core.Models;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergani;

[Layout(typeof(LayoutChooser))]
public class StoixeiaSymvasisErgani : ComponentBase
{
    /// <summary>
    /// The two state services arrive as parameters, not injection. Most accessors below go straight
    /// through SymvaseisStateService.EditSymvasi without a null check, so a contract must already
    /// be under edit when this component initialises.
    /// </summary>
    [Parameter]
    public SymvaseisStateService SymvaseisStateService { get; set; }

    [Parameter]
    public ProypiresiesStateService ProypiresiesStateService { get; set; }

    [Inject]
    public OrarioHttpService OrarioHttpService { get; set; }

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    [Inject]    
    public IProsopikoAppStateService ProsopikoAppStateService {get;set;}

    /// <summary>
    /// These read-only texts map the edited contract's enum values through GetDescription and are
    /// recomputed on every access.
    /// </summary>
    public string Charaktirismos => SymvaseisStateService.EditSymvasi.EidosErgazomenou.GetDescription();

    public string KathestosApasxolisis => SymvaseisStateService.EditSymvasi.EidosApascholisis.GetDescription();

    public string EidosSymvasisSchesiApascholisis => SymvaseisStateService.EditSymvasi.EidosSymvasisSchesiErgasias.GetDescription();

    /// <summary>
    /// Null-conditional all the way, so missing view data or employee detail yields null and the
    /// read-only IKA field renders empty.
    /// </summary>
    public string ArVivliariouIKA => SymvaseisStateService.ViewData?.ErgazomenosDetailDto?.ArithmosMitroouIka;

    /// <summary>
    /// Drives the top-level branch in BuildRenderTree: true shows only the create prompt, false
    /// shows the tabs. Every binding that goes through Ergani relies on this being false.
    /// </summary>
    public bool DenExeiStoixeiaErgani => SymvaseisStateService.EditSymvasi.SymvasiErgani == null;
    public int EtiProypiresias { get; set; }

    /// <summary>
    /// Set in OnInitializedAsync from the contract row with the smallest Apo. It is null when there
    /// are no rows, and then nothing that depends on it loads. It is the reference date for the
    /// prior-service calculation and is shown read-only.
    /// </summary>
    public DateTime? ImerominiaProslipsis { get; set; }

    /// <summary>
    /// Options for the weekdays radio group, loaded once from the enum-pairs endpoint. This stays
    /// null when initialisation stops for lack of a hiring date.
    /// </summary>
    public List<Pair<int, string>> ImeresErgasiasEvdomadas { get; set; }

    /// <summary>
    /// The schedule chosen by _GetOrarioSymvasis. While it is null, both proposal handlers only
    /// show a warning, and OnCreateStoixeiaErganiClicked skips pre-filling.
    /// </summary>
    public OrarioDetailDto OrarioSymvasis { get; set; }

    public bool IsLoading { get; set; }

    /// <summary>
    /// Shorthand for the render helpers. It is read at render time, so after
    /// OnCreateStoixeiaErganiClicked assigns a new record, the next render binds to that instance.
    /// </summary>
    private SymvasiErganiDto Ergani => SymvaseisStateService.EditSymvasi.SymvasiErgani;

    /// <summary>
    /// String adapter that lets the time-input component bind the TimeSpan? start time. For
    /// example, 8 h 5 min reads as "08:05", and a missing record or value reads as "00:00".
    /// </summary>
    public string OraEnarksisErgasias
    {
        get
        {
            return SymvaseisStateService.EditSymvasi.SymvasiErgani?.OraEnarksisErgasias.HasValue == true ? SymvaseisStateService.EditSymvasi.SymvasiErgani.OraEnarksisErgasias.Value.ToString(@"hh\:mm") : "00:00";
        }

        set
        {
            // TimeSpan.TryParse accepts text such as "8:30" (8 h 30 min); null or unparsable text
            // clears the field. The setter dereferences SymvasiErgani directly, so it must only
            // run once the record exists.
            SymvaseisStateService.EditSymvasi.SymvasiErgani.OraEnarksisErgasias = TimeSpan.TryParse(value, out var result) ? result : null;
        }
    }

    /// <summary>
    /// Same adapter for the leaving time. The proposal switch matches on the DTO field name
    /// OraApochorisisErgasias, not on this property's name.
    /// </summary>
    public string OraApochorisisApoErgasia
    {
        get
        {
            // Since a missing value also reads as "00:00", the display cannot tell null from
            // midnight. Writing "00:00" back stores TimeSpan.Zero, not null.
            return SymvaseisStateService.EditSymvasi.SymvasiErgani?.OraApochorisisErgasias.HasValue == true ? SymvaseisStateService.EditSymvasi.SymvasiErgani.OraApochorisisErgasias.Value.ToString(@"hh\:mm") : "00:00";
        }

        set
        {
            SymvaseisStateService.EditSymvasi.SymvasiErgani.OraApochorisisErgasias = TimeSpan.TryParse(value, out var result) ? result : null;
        }
    }

    /// <summary>
    /// The hiring date is resolved first because the years calculation and both loads below depend
    /// on it. When it is null, everything after the warning is skipped.
    /// </summary>
    protected async override Task OnInitializedAsync()
    {
        IsLoading = true;

        // Ascending OrderBy followed by FirstOrDefault picks the row with the smallest Apo. With
        // no rows, FirstOrDefault gives null and ?. turns that into a null date.
        ImerominiaProslipsis = SymvaseisStateService.EditSymvasi.StoicheiaSymvasis.OrderBy(c => c.Apo).FirstOrDefault()?.Apo;

        // On this path the weekday options and schedule are never loaded and IsLoading remains
        // true.
        if (ImerominiaProslipsis == null)
        {
            SymvaseisStateService.Toaster.Warning("Για να υπολογιστούν τα Έτη Προυπηρεσίας πρέπει να είναι συμπληρωμένη η Ημ/νία Από της Σύμβασης.");
        }
        else
        {
            // Only an unsaved record (Id 0) gets its years seeded; saved records keep their stored
            // value. If SymvasiErgani is null, the lifted comparison null == 0 is false, so the
            // block is skipped instead of throwing.
            if (SymvaseisStateService?.EditSymvasi?.SymvasiErgani?.Id == 0)
            {
                var proypiresies = ProypiresiesStateService.ProipiresiesSubset.Data
                    .Where(p => p.Pragmatika).ToList();

                // Both date arguments receive the hiring date. A null result gives 0 years;
                // otherwise the grand total goes through TmimaEti with the contract's
                // EidosSymvasisImeresErgasias.
                var yp = proypiresies.CalcSynolaProipiresion(ImerominiaProslipsis.Value, ImerominiaProslipsis.Value);
                SymvaseisStateService.EditSymvasi.SymvasiErgani.EtiProypiresias = yp != null ? yp.SynolaProipiresias.GenikoSynolo.TmimaEti(SymvaseisStateService.EditSymvasi.EidosSymvasisImeresErgasias) : 0;
            }

            // Pairs are consumed by the radio group with Key as the stored value and Value as the
            // text.
            ImeresErgasiasEvdomadas = await PairsHttpService.GetEnumPairs("ImeresApasxolisisOrariou");

            // Awaited before IsLoading is cleared, so the flag also covers the schedule fetch.
            await _GetOrarioSymvasis();
            IsLoading = false;
        }

    }

    /// <summary>
    /// Copies every schedule-derived field from OrarioSymvasis in one go, for the propose-all
    /// button. That button is rendered only inside the tabs, where the record exists, which the
    /// assignments below require.
    /// </summary>
    public void OnProtasiAllClicked()
    {
        if (OrarioSymvasis != null)
        {
            // With PsifiakiOrganosi set, the free-text hours are blanked instead of copied. This
            // matches the textarea and its own proposal button being disabled in that mode.
            SymvaseisStateService.EditSymvasi.SymvasiErgani.OresImeresErgasias = SymvaseisStateService.EditSymvasi.SymvasiErgani.PsifiakiOrganosi ? "" : OrarioSymvasis.AnalysiOrariou;
            SymvaseisStateService.EditSymvasi.SymvasiErgani.OresEvdomadiaios = OrarioSymvasis.OresEvdomadiaios;
            // Contractual weekly hours are seeded with the same schedule weekly hours as the
            // actual weekly hours.
            SymvaseisStateService.EditSymvasi.SymvasiErgani.SymvatikesOresEvdomadiaios = OrarioSymvasis.OresEvdomadiaios;
            SymvaseisStateService.EditSymvasi.SymvasiErgani.ImeresEvdomadiaios = OrarioSymvasis.ImeresApasxolisisOrariou;
            // Times pass through the string adapters: the schedule's TimeSpan is formatted as
            // hh:mm and parsed back. A schedule without a start or end time yields null here,
            // which the setter turns into a cleared field.
            OraEnarksisErgasias = OrarioSymvasis.GetOraEnarxisOrariou()?.ToString(@"hh\:mm");
            OraApochorisisApoErgasia = OrarioSymvasis.GetOraLixisOrariou()?.ToString(@"hh\:mm");

        }
        else
        {
            SymvaseisStateService.Toaster.Warning("Δε βρέθηκε Ώράριο για αυτή τη Σύμβαση", "Σφάλμα Ώραριου");
        }

    }

    /// <summary>
    /// Copies one field, named by the DTO property name that a field's lightbulb button or
    /// OnCreateStoixeiaErganiClicked passes in. Any other name falls to default and does nothing.
    /// Unlike OnProtasiAllClicked, the hours-days case copies the schedule text regardless of
    /// PsifiakiOrganosi.
    /// </summary>
    public void OnProtasiApoOrarioClicked(string propertyToAssign)
    {
        if (OrarioSymvasis != null)
        {
            switch (propertyToAssign)
            {
                // Cases use nameof on SymvasiErganiBaseDto, the same expressions the callers pass,
                // so caller and switch stay in step when a property is renamed.
                case nameof(SymvasiErganiBaseDto.OresImeresErgasias):
                    SymvaseisStateService.EditSymvasi.SymvasiErgani.OresImeresErgasias = OrarioSymvasis.AnalysiOrariou;
                    break;

                case nameof(SymvasiErganiBaseDto.OresEvdomadiaios):
                    SymvaseisStateService.EditSymvasi.SymvasiErgani.OresEvdomadiaios = OrarioSymvasis.OresEvdomadiaios;
                    break;

                case nameof(SymvasiErganiBaseDto.SymvatikesOresEvdomadiaios):
                    SymvaseisStateService.EditSymvasi.SymvasiErgani.SymvatikesOresEvdomadiaios = OrarioSymvasis.OresEvdomadiaios;
                    break;

                case nameof(SymvasiErganiBaseDto.ImeresEvdomadiaios):
                    SymvaseisStateService.EditSymvasi.SymvasiErgani.ImeresEvdomadiaios = OrarioSymvasis.ImeresApasxolisisOrariou;
                    break;

                // Both time cases assign through the string adapters, not the TimeSpan fields, so
                // they share the adapters' parsing and null handling.
                case nameof(SymvasiErganiBaseDto.OraEnarksisErgasias):
                    OraEnarksisErgasias = OrarioSymvasis.GetOraEnarxisOrariou()?.ToString(@"hh\:mm");
                    break;

                case nameof(SymvasiErganiBaseDto.OraApochorisisErgasias):
                    OraApochorisisApoErgasia = OrarioSymvasis.GetOraLixisOrariou()?.ToString(@"hh\:mm");
                    break;

                default:
                    break;
            }
        }
        else
        {
            SymvaseisStateService.Toaster.Warning("Δε βρέθηκε Ώράριο για αυτή τη Σύμβαση", "Σφάλμα Ώραριου");
        }
    }

    /// <summary>
    /// Picks the first employee schedule, in list order, that has no end, or belongs to a contract
    /// with no end, or ends on or before the contract's end (dates compared without time), then
    /// loads its detail by OrarioId. For example, with a contract ending on day D and schedules
    /// ending D+10 and then D-5, the first fails and the second is chosen. If the list is null or
    /// nothing matches, it returns without touching OrarioSymvasis, so a previously loaded schedule
    /// stays.
    /// </summary>
    private async Task _GetOrarioSymvasis()
    {

        var symvasi = SymvaseisStateService.EditSymvasi;
        // ViewData and ErgazomenosDetailDto must be set; only the schedule list itself may be
        // null.
        var orarioVm = SymvaseisStateService.ViewData.ErgazomenosDetailDto.OrariaErgazomenou?.FirstOrDefault(o => { return o.Eos == null || symvasi.Eos == null || o.Eos.Value.Date <= symvasi.Eos.Value.Date; });

        if (orarioVm is null)
            return;

        OrarioSymvasis = await OrarioHttpService.GetById(orarioVm.OrarioId);
    }

    /// <summary>
    /// Creates the Ergani record for the edited contract and pre-fills it; it returns at once if a
    /// record already exists. The record must be assigned before the proposals run, because those
    /// write through SymvaseisStateService.EditSymvasi.SymvasiErgani.
    /// </summary>
    public async Task OnCreateStoixeiaErganiClicked()
    {
        if (!DenExeiStoixeiaErgani)
            return;
        IsLoading = true;
        // The record is linked to the contract by its Id, and the flexible-arrival minutes are
        // seeded from the front-end option OrioArgoporias.
        SymvaseisStateService.EditSymvasi.SymvasiErgani = new SymvasiErganiDto { SymvasiId = SymvaseisStateService.EditSymvasi.Id,
            EueliktiProselefsiLepta = ProsopikoAppStateService.ProsopikoFrontEndOptions.OrometrisiOptions.OrioArgoporias};
        // Repeats the years calculation from OnInitializedAsync, which skipped it because no
        // record existed then.
        if (ImerominiaProslipsis != null)
        {
            var yp = ProypiresiesStateService.ProipiresiesSubset.Data.Where(p => p.Pragmatika).ToList().CalcSynolaProipiresion(ImerominiaProslipsis.Value, ImerominiaProslipsis.Value);
            SymvaseisStateService.EditSymvasi.SymvasiErgani.EtiProypiresias = yp != null ? yp.SynolaProipiresias.GenikoSynolo.TmimaEti(SymvaseisStateService.EditSymvasi.EidosSymvasisImeresErgasias) : 0;
        }


        // Without a matching schedule the method ends here: the record keeps its initial values
        // and IsLoading stays true.
        await _GetOrarioSymvasis();
        if (OrarioSymvasis is null)
        {
            return;
        }
        
        // Five fields are proposed. SymvatikesOresEvdomadiaios is not among them, unlike in
        // OnProtasiAllClicked.
        this.OnProtasiApoOrarioClicked(nameof(SymvasiErganiBaseDto.OresImeresErgasias));
        this.OnProtasiApoOrarioClicked(nameof(SymvasiErganiBaseDto.OresEvdomadiaios));
        this.OnProtasiApoOrarioClicked(nameof(SymvasiErganiBaseDto.ImeresEvdomadiaios));
        this.OnProtasiApoOrarioClicked(nameof(SymvasiErganiBaseDto.OraEnarksisErgasias));
        this.OnProtasiApoOrarioClicked(nameof(SymvasiErganiBaseDto.OraApochorisisErgasias));
        IsLoading = false;
    }

    /// <summary>
    /// Sequence numbers are fixed literals, as Blazor's diffing expects. The two branches use
    /// disjoint ranges (4–13 and 14–15), so switching from the create prompt to the tabs is diffed
    /// as replaced content.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card m-0");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-body");
        if (DenExeiStoixeiaErgani)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row text-center my-3");
            builder.AddMarkupContent(6, "<div class=\"col-md-12\"><small class=\"text-warning col-md-12 my-2 w-100\"><i class=\"fas fa-exclamation-circle\"></i>\r\n Δεν έχουν δημιουργηθεί τα Στοιχεία του Συστήματος 'Εργάνη' για τη Σύμβαση αυτή.\r\n</small></div>");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-md-12 mt-2");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "class", "btn btn-primary");
            builder.AddAttribute(11, "type", "button");
            // With this as receiver, Blazor re-renders the component after the async handler
            // completes, so the tabs replace the prompt once the record exists.
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateStoixeiaErganiClicked));
            builder.AddMarkupContent(13, "<i class=\"fas fa-plus\"></i> Δημιουργία");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenComponent<TelerikTabStrip>(14);
            // Tab content is passed as method groups cast to RenderFragment, so each tab builds
            // its own tree with sequence numbers starting at 0.
            builder.AddAttribute(15, "ChildContent", (RenderFragment)RenderTabs);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Both tabs edit the same Ergani record: general and schedule data, and the E11-related
    /// fields.
    /// </summary>
    private void RenderTabs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TabStripTab>(0);
        builder.AddAttribute(1, "Title", "Βασικα Στοιχεία");
        builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderBasikaStoixeia);
        builder.CloseComponent();
        builder.OpenComponent<TabStripTab>(3);
        builder.AddAttribute(4, "Title", "Στοιχεία Ε11");
        builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderStoixeiaE11);
        builder.CloseComponent();
    }

    /// <summary>
    /// Three col-4 columns. Each helper opens its own region, so a call needs only one caller-level
    /// number, which is why these calls use consecutive numbers.
    /// </summary>
    private void RenderBasikaStoixeia(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-4");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row form-group");
        // Each date picker receives the current value, a setter and an expression naming the same
        // DTO property; all three must refer to the same field.
        RenderDatePicker(builder, 6, "Ημ.Αναγγελίας Πρόσληψης", Ergani.ImerominiaAnaggelias, v => Ergani.ImerominiaAnaggelias = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ImerominiaAnaggelias);
        // Shown, not edited. In "dd/MM/yyyy" the "/" is replaced by the current culture's date
        // separator.
        RenderReadOnlyInput(builder, 7, "Ημ. Πρόσληψης", ImerominiaProslipsis?.ToString("dd/MM/yyyy"));
        RenderDatePicker(builder, 8, "Ημ. Τροποποίησησης Ωρ.Αποδοχής", Ergani.ImerominiaTropopoiisis, v => Ergani.ImerominiaTropopoiisis = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ImerominiaTropopoiisis);
        RenderDatePicker(builder, 9, "Ημ. Τελευταίας Εργασίας", Ergani.ImerominiaTeleftaiasErgasias, v => Ergani.ImerominiaTeleftaiasErgasias = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ImerominiaTeleftaiasErgasias);
        // On a new record this holds the prior-service years computed at initialisation or at
        // creation. It
        // remains editable here.
        RenderInput(builder, 10, "col-12", "Έτη Προυπηρεσίας", "number", Ergani.EtiProypiresias, v => Ergani.EtiProypiresias = v);
        RenderCheckBox(builder, 11, "col-12 d-flex my-1", "ApozimiosiApolisisIDAX", "Αποζ. Απόλυσης ΙΔΑΧ", Ergani.ApozimiosiApolisisIDAX, v => Ergani.ApozimiosiApolisisIDAX = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ApozimiosiApolisisIDAX);
        RenderCheckBox(builder, 12, "col-12 form-group d-flex my-1", "ProtiForaMisthotos", "Πρώτη φορά Μισθωτός", Ergani.ProtiForaMisthotos, v => Ergani.ProtiForaMisthotos = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ProtiForaMisthotos);
        RenderCheckBox(builder, 13, "col-12 d-flex my-1", "SystatikiEpistoli", "Συστατική Επιστολή", Ergani.SystatikiEpistoli, v => Ergani.SystatikiEpistoli = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.SystatikiEpistoli);
        RenderCheckBox(builder, 14, "col-12 d-flex my-1", "PsifiakiOrganosi", "Ψηφιακή Οργάνωση Χρ.Εργασίας", Ergani.PsifiakiOrganosi, v => Ergani.PsifiakiOrganosi = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.PsifiakiOrganosi);
        RenderCheckBox(builder, 15, "col-12 d-flex my-1", "KartaErgasias", "Κάρτα Εργασίας", Ergani.KartaErgasias, v => Ergani.KartaErgasias = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.KartaErgasias);
        RenderComboBox(builder, 16, "col-12", "Επίπεδο Μόρφωσης", SymvaseisStateService.ErganiEpipedaMorfosis, Ergani.ErganiEpipedoMorfosisId, v => Ergani.ErganiEpipedoMorfosisId = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ErganiEpipedoMorfosisId, false, false);
        RenderComboBox(builder, 17, "col-12", "Λόγος Περάτωσης", SymvaseisStateService.ErganiLogoiPeratosis, Ergani.ErganiLogosPeratosisId, v => Ergani.ErganiLogosPeratosisId = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ErganiLogosPeratosisId, false, false);
        RenderTextArea(builder, 18, "Σχόλιο Περάτωσης", 4, Ergani.LogosPeratosisSxolio, v => Ergani.LogosPeratosisSxolio = v);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "col-4");
        // The fieldset takes the propose-all button as its actions template and the schedule
        // fields as its content.
        builder.OpenComponent<EgFieldSet>(21);
        builder.AddAttribute(22, "Label", "Στοιχεία Ωραρίου");
        builder.AddAttribute(23, "Class", "form-group");
        builder.AddAttribute(24, "ActionsTemplate", (RenderFragment)RenderProtasiOlonButton);
        builder.AddAttribute(25, "Content", (RenderFragment)RenderStoixeiaOrariou);
        builder.CloseComponent();
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "row form-group");
        RenderInput(builder, 28, "col-12", "Μικτες Αποδοχές", "number", Ergani.MiktesApodoxes, v => Ergani.MiktesApodoxes = v);
        RenderInput(builder, 29, "col-12", "Ώρομίσθιο", "number", Ergani.Oromisthio, v => Ergani.Oromisthio = v);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "col-4");
        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "row form-group");
        RenderComboBox(builder, 34, "col-12 form-group", "Ειδική Περίπτωση", SymvaseisStateService.ErganiEidikesPeriptoseis, Ergani.ErganiEidikiPeriptosiId, v => Ergani.ErganiEidikiPeriptosiId = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ErganiEidikiPeriptosiId, false, false);
        RenderReadOnlyInput(builder, 35, "Αρ.Βιβλιαρίου ΙΚΑ", ArVivliariouIKA);
        RenderInput(builder, 36, "col-12", "Αρ.Αδειας Εργ.Αλλοδαπού", null, Ergani.ArAdeiasErgasias, v => Ergani.ArAdeiasErgasias = v);
        RenderInput(builder, 37, "col-12", "Αρ.Βιβλιαρίου Εργ.Ανηλίκου", null, Ergani.ArVivliouAnilikou, v => Ergani.ArVivliouAnilikou = v);
        RenderTextArea(builder, 38, "Παρατηρήσεις", 6, Ergani.Paratiriseis, v => Ergani.Paratiriseis = v);
        // The two trailing booleans select virtual scrolling and the taller popup; this specialty
        // list is the only combo with virtual scrolling.
        RenderComboBox(builder, 39, "col-12", "Ειδικότητα", SymvaseisStateService.ErganiEidikotites, Ergani.ErganiEidikotitaId, v => Ergani.ErganiEidikotitaId = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ErganiEidikotitaId, true, true);
        RenderComboBox(builder, 40, "col-12", "Πρόγραμμα Πρόσληψης ΟΑΕΔ", SymvaseisStateService.ErganiProgrammataOAED, Ergani.ErganiProgrammaOAEDId, v => Ergani.ErganiProgrammaOAEDId = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ErganiProgrammaOAEDId, false, true);
        RenderComboBox(builder, 41, "col-12", "Λάμβανε Επίδομα ΟΑΕΔ από Υπήρεσία", SymvaseisStateService.ErganiIpiresiesOAED, Ergani.ErganiEpidomaApoIpiresiaOAEDId, v => Ergani.ErganiEpidomaApoIpiresiaOAEDId = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ErganiEpidomaApoIpiresiaOAEDId, false, true);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Placed in the schedule fieldset's header, so it is rendered only while the record exists.
    /// </summary>
    private void RenderProtasiOlonButton(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "class", "btn btn-primary btn-sm mb-0");
        builder.AddAttribute(2, "type", "button");
        builder.AddAttribute(3, "title", "Πρόταση όλων των Πεδίων από Ωράριο");
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnProtasiAllClicked));
        builder.AddMarkupContent(5, "<i class=\"far fa-lightbulb\"></i> ΠΡΟΤΑΣΗ ΟΛΩΝ");
        builder.CloseElement();
    }

    /// <summary>
    /// Each schedule field goes through RenderOrarioField with the DTO property name that its
    /// lightbulb button proposes. The input itself is a fragment with its own sequence space
    /// starting at 0.
    /// </summary>
    private void RenderStoixeiaOrariou(RenderTreeBuilder builder)
    {
        RenderOrarioField(builder, 0, "Ώρες-Ημέρες Εργασίας", nameof(SymvasiErganiBaseDto.OresImeresErgasias), Ergani.PsifiakiOrganosi, input =>
        {
            input.OpenElement(0, "textarea");
            input.AddAttribute(1, "class", "form-control");
            input.AddAttribute(2, "rows", "2");
            // A bool attribute: Blazor omits disabled when it is false. The same flag disables
            // this field's proposal button.
            input.AddAttribute(3, "disabled", Ergani.PsifiakiOrganosi);
            AddBinding(input, 4, Ergani.OresImeresErgasias, v => Ergani.OresImeresErgasias = v, null);
            input.CloseElement();
        });

        RenderOrarioField(builder, 1, "Ώρα Έναρξης Εργασίας (Σε μορφή 24ωρη)", nameof(SymvasiErganiBaseDto.OraEnarksisErgasias), false, input =>
        {
            input.OpenComponent<TimeInput>(0);
            // Binds to the string adapter, not to the TimeSpan field, so typed text is parsed by
            // the adapter's setter.
            input.AddAttribute(1, "Value", OraEnarksisErgasias);
            input.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<string>(this, v => OraEnarksisErgasias = v));
            input.CloseComponent();
        });

        RenderOrarioField(builder, 2, "Ώρα Αποχώρησης από Εργασία (Σε μορφή 24ωρη)", nameof(SymvasiErganiBaseDto.OraApochorisisErgasias), false, input =>
        {
            input.OpenComponent<TimeInput>(0);
            input.AddAttribute(1, "Value", OraApochorisisApoErgasia);
            input.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<string>(this, v => OraApochorisisApoErgasia = v));
            input.CloseComponent();
        });

        RenderOrarioField(builder, 3, "Ώρες Εβδομαδιαίως", nameof(SymvasiErganiBaseDto.OresEvdomadiaios), false, input =>
        {
            input.OpenElement(0, "input");
            input.AddAttribute(1, "class", "form-control");
            input.AddAttribute(2, "type", "number");
            // InvariantCulture keeps "." as the decimal separator that number inputs expect; for
            // example, 37.5 hours is formatted "37.5" whatever the UI culture.
            AddBinding(input, 3, Ergani.OresEvdomadiaios, v => Ergani.OresEvdomadiaios = v, CultureInfo.InvariantCulture);
            input.CloseElement();
        });

        RenderOrarioField(builder, 4, "Συμβατικές Ώρες Εβδομαδιαίως", nameof(SymvasiErganiBaseDto.SymvatikesOresEvdomadiaios), false, input =>
        {
            input.OpenElement(0, "input");
            input.AddAttribute(1, "class", "form-control");
            input.AddAttribute(2, "type", "number");
            AddBinding(input, 3, Ergani.SymvatikesOresEvdomadiaios, v => Ergani.SymvatikesOresEvdomadiaios = v, CultureInfo.InvariantCulture);
            input.CloseElement();
        });

        RenderOrarioField(builder, 5, "Ημέρες Εβδομαδιαίως", nameof(SymvasiErganiBaseDto.ImeresEvdomadiaios), false, input =>
        {
            input.OpenComponent<TelerikRadioGroup<Pair<int, string>, ImeresApasxolisisOrariou>>(0);
            input.AddAttribute(1, "Layout", RadioGroupLayout.Horizontal);
            input.AddAttribute(2, "Class", "form-control");
            // May be null if initialisation stopped before loading the options.
            input.AddAttribute(3, "Data", ImeresErgasiasEvdomadas);
            input.AddAttribute(4, "ValueField", "Key");
            input.AddAttribute(5, "TextField", "Value");
            AddComponentValue(input, 6, Ergani.ImeresEvdomadiaios, v => Ergani.ImeresEvdomadiaios = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.ImeresEvdomadiaios);
            input.CloseComponent();
        });

        RenderInput(builder, 6, null, "Λεπτά Ευέλικτης Προσέλευσης", "number", Ergani.EueliktiProselefsiLepta, v => Ergani.EueliktiProselefsiLepta = v);
        // With a null type, Blazor omits the string attribute, so the browser treats it as a text
        // input, and RenderInput binds it without a culture.
        RenderInput(builder, 7, null, "Ώρες Διαλλείματος", null, Ergani.OresDialleimatos, v => Ergani.OresDialleimatos = v);

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "mb-1");
        builder.OpenElement(10, "label");
        builder.AddAttribute(11, "for", "DialleimaEntosOrariou");
        builder.AddAttribute(12, "class", "d-flex align-items-center justify-content-between");
        builder.AddContent(13, "Λεπτά Διαλλείματος");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "d-flex align-items-center");
        builder.AddMarkupContent(16, "<label>Εντός Ωραρίου</label>");
        builder.OpenComponent<TelerikCheckBox<bool?>>(17);
        builder.AddAttribute(18, "Id", "DialleimaEntosOrariou");
        builder.AddAttribute(19, "Class", "ml-1 text-right");
        // AddComponentValue uses 20, 21 and 22, which is why the input below starts at 23.
        AddComponentValue(builder, 20, Ergani.DialleimaEntosOrariou, v => Ergani.DialleimaEntosOrariou = v, () => SymvaseisStateService.EditSymvasi.SymvasiErgani.DialleimaEntosOrariou);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(23, "input");
        builder.AddAttribute(24, "class", "form-control");
        builder.AddAttribute(25, "type", "number");
        // AddBinding uses 26 and 27.
        AddBinding(builder, 26, Ergani.LeptaDialleimatos, v => Ergani.LeptaDialleimatos = v, CultureInfo.InvariantCulture);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Four numeric E11 fields, each with a click tooltip, in one column, and a notes textarea in
    /// the other.
    /// </summary>
    private void RenderStoixeiaE11(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-4");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row form-group");
        RenderE11Field(builder, 6, "Αποδοχές Αδείας", "apodoxesAdeiasTooltip", "Χρησιμοποιείται στο Ε11", Ergani.ApodoxesAdeias, v => Ergani.ApodoxesAdeias = v);
        RenderE11Field(builder, 7, "Αποδοχές Επιδόματος Αδείας", "apodoxesEpidomatosAdeiasTooltip", "Χρησιμοποιείται στο Ε11", Ergani.ApodoxesEpidomatosAdeias, v => Ergani.ApodoxesEpidomatosAdeias = v);
        RenderE11Field(builder, 8, "Εργοδοτικές Είσφορές Αδείας", "ergodotikesEisforesAdeiasTooltip", "Χρησιμοποιείται στο Ε11.1", Ergani.ErgodotikesEisforesAdeias, v => Ergani.ErgodotikesEisforesAdeias = v);
        RenderE11Field(builder, 9, "Δικαιούμενες Ημέρες Κανονικής (Παράκαμψη)", "dikaioumenesImeresKanonikisTooltip", "Χρησιμοποιείται στο Ε11. Εαν βάλετε εδω τιμή, τα χρησιμοποιηθεί αυτό το πεδίο στο xml του Ε11 αντι του Ορίου", Ergani.ImeresKanonikisOverride, v => Ergani.ImeresKanonikisOverride = v);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "col");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "row form-group");
        RenderTextArea(builder, 14, "Παρατηρήσεις E11", 8, Ergani.ParatiriseisE11, v => Ergani.ParatiriseisE11 = v);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// The region gives the helper its own sequence space, so numbers restart at 0 inside it;
    /// AddComponentValue takes 6–8.
    /// </summary>
    private void RenderDatePicker(RenderTreeBuilder builder, int sequence, string label, DateTime? value, Action<DateTime?> setter, Expression<Func<DateTime?>> expression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(4);
        builder.AddAttribute(5, "Class", "form-control");
        AddComponentValue(builder, 6, value, setter, expression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// The label's for and the checkbox Id share the same id, so clicking the label targets the
    /// checkbox.
    /// </summary>
    private void RenderCheckBox(RenderTreeBuilder builder, int sequence, string cssClass, string id, string label, bool value, Action<bool> setter, Expression<Func<bool>> expression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "for", id);
        builder.AddAttribute(4, "class", "w-75");
        builder.AddContent(5, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikCheckBox<bool>>(6);
        builder.AddAttribute(7, "Id", id);
        builder.AddAttribute(8, "Class", "ml-1 text-right");
        AddComponentValue(builder, 9, value, setter, expression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Pair Key is the stored id and Value is the shown text, and filtering matches substrings.
    /// AddComponentValue takes 16–18, so the optional popup settings use 19. Numbers 8–10 are
    /// simply absent when virtual scrolling is not requested, which the diff tolerates because they
    /// stay fixed.
    /// </summary>
    private void RenderComboBox(RenderTreeBuilder builder, int sequence, string cssClass, string label, IEnumerable<Pair<int, string>> data, int? value, Action<int?> setter, Expression<Func<int?>> expression, bool virtualScrolling, bool withPopupSettings)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(4);
        builder.AddAttribute(5, "Class", "w-100");
        builder.AddAttribute(6, "Data", data);
        builder.AddAttribute(7, "FilterOperator", StringFilterOperator.Contains);
        if (virtualScrolling)
        {
            builder.AddAttribute(8, "ScrollMode", DropDownScrollMode.Virtual);
            builder.AddAttribute(9, "ItemHeight", 40m);
            builder.AddAttribute(10, "PageSize", 20);
        }
        builder.AddAttribute(11, "TextField", "Value");
        builder.AddAttribute(12, "ValueField", "Key");
        builder.AddAttribute(13, "Placeholder", "Επιλογή...");
        builder.AddAttribute(14, "Filterable", true);
        builder.AddAttribute(15, "ShowClearButton", true);
        AddComponentValue(builder, 16, value, setter, expression);
        if (withPopupSettings)
        {
            builder.AddAttribute(19, "ComboBoxSettings", (RenderFragment)RenderPopupSettings);
        }
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Static because it uses no instance state; it only raises the dropdown popup's minimum height
    /// to 400px.
    /// </summary>
    private static void RenderPopupSettings(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ComboBoxPopupSettings>(0);
        builder.AddAttribute(1, "MinHeight", "400px");
        builder.CloseComponent();
    }

    /// <summary>
    /// Generic, so one helper serves text and number inputs of any bindable type. The culture is
    /// invariant only when type is "number".
    /// </summary>
    private void RenderInput<T>(RenderTreeBuilder builder, int sequence, string cssClass, string label, string type, T value, Action<T> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "class", "form-control");
        builder.AddAttribute(6, "type", type);
        AddBinding(builder, 7, value, setter, type == "number" ? CultureInfo.InvariantCulture : null);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Not bound: the value is written as a plain attribute, and the value-less disabled adds the
    /// attribute as true. A null value omits the attribute, leaving the box empty.
    /// </summary>
    private void RenderReadOnlyInput(RenderTreeBuilder builder, int sequence, string label, string value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "class", "form-control");
        builder.AddAttribute(6, "disabled");
        builder.AddAttribute(7, "value", value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Rows are formatted with InvariantCulture so the attribute is always plain digits.
    /// </summary>
    private void RenderTextArea(RenderTreeBuilder builder, int sequence, string label, int rows, string value, Action<string> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenElement(4, "textarea");
        builder.AddAttribute(5, "class", "form-control");
        builder.AddAttribute(6, "rows", rows.ToString(CultureInfo.InvariantCulture));
        AddBinding(builder, 7, value, setter, null);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Lays out the label, the caller's input fragment and a lightbulb button in one input group.
    /// The click lambda captures propertyToAssign, so each button proposes only its own field, and
    /// false for protasiDisabled omits the disabled attribute.
    /// </summary>
    private void RenderOrarioField(RenderTreeBuilder builder, int sequence, string label, string propertyToAssign, bool protasiDisabled, RenderFragment input)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenElement(1, "label");
        builder.AddAttribute(2, "class", "d-flex align-items-center justify-content-between");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "input-group mb-0");
        builder.AddContent(6, input);
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "input-group-append");
        builder.OpenElement(9, "button");
        builder.AddAttribute(10, "class", "btn btn-primary btn-sm mb-0");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "title", "Πρόταση πεδίου από Ωράριου");
        builder.AddAttribute(13, "disabled", protasiDisabled);
        builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnProtasiApoOrarioClicked(propertyToAssign)));
        builder.AddMarkupContent(15, "<i class=\"far fa-lightbulb\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// The tooltip attaches by the CSS selector "#" plus tooltipId and opens on click below the
    /// target. Its template ignores the context and shows tooltipText. The input binds as a number
    /// with InvariantCulture.
    /// </summary>
    private void RenderE11Field<T>(RenderTreeBuilder builder, int sequence, string label, string tooltipId, string tooltipText, T value, Action<T> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12");
        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "d-flex");
        builder.AddContent(4, label);
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "id", tooltipId);
        builder.AddAttribute(7, "class", "ml-1 text-info");
        builder.OpenElement(8, "i");
        builder.AddAttribute(9, "id", tooltipId);
        builder.AddAttribute(10, "class", "far fa-question-circle text-info");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenComponent<TelerikTooltip>(11);
        builder.AddAttribute(12, "TargetSelector", "#" + tooltipId);
        builder.AddAttribute(13, "ShowOn", TooltipShowEvent.Click);
        builder.AddAttribute(14, "Width", "300px");
        builder.AddAttribute(15, "Position", TooltipPosition.Bottom);
        // RenderFragment<TooltipTemplateContext> is a function from context to fragment, hence the
        // nested lambda.
        builder.AddAttribute(16, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
        {
            tooltip.OpenElement(0, "p");
            tooltip.AddContent(1, tooltipText);
            tooltip.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.OpenElement(17, "input");
        builder.AddAttribute(18, "class", "form-control");
        builder.AddAttribute(19, "type", "number");
        AddBinding(builder, 20, value, setter, CultureInfo.InvariantCulture);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    private void AddBinding<T>(RenderTreeBuilder builder, int sequence, T value, Action<T> setter, CultureInfo culture)
    {
        builder.AddAttribute(sequence, "value", BindConverter.FormatValue(value, culture));
        builder.AddAttribute(sequence + 1, "onchange", EventCallback.Factory.CreateBinder(this, setter, value, culture));
        // Tells the renderer that onchange updates "value", so the diff keeps the element's value
        // in step with what the user typed.
        builder.SetUpdatesAttributeName("value");
    }

    private void AddComponentValue<T>(RenderTreeBuilder builder, int sequence, T value, Action<T> setter, Expression<Func<T>> expression)
    {
        builder.AddAttribute(sequence, "Value", value);
        builder.AddAttribute(sequence + 1, "ValueChanged", EventCallback.Factory.Create(this, setter));
        builder.AddAttribute(sequence + 2, "ValueExpression", expression);
    }

}
