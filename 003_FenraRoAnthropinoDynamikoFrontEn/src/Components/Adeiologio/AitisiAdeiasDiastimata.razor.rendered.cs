/*
 * Renders the leave intervals of a leave request in one of two layouts: a stacked layout when the
 * cascaded AppMediaQueriesManager reports an ExtraSmall window, and a table for every other size.
 * Both layouts walk DiastimataVmsXorisAnaklisi and show, for each interval, a leave-type combo
 * box, an optional hour-based toggle, start and end inputs, the net duration and any revocations.
 * Edits go to handlers inherited from AitisiAdeiasDiastimataBase, such as
 * OnEidosAdeiasChangedInner, OnDiastimaVmChanged and OnTimeValueChanged. Deleting and revoking
 * work through shared state: a row button sets DiastimaToDelete, which shows the confirmation
 * dialog at the end, and the revocation modal stays open while DiastimaForAnaklisi is non-null.
 * The interval section is skipped when Model.ErgazomenosId is negative, but the modal and dialog
 * are still rendered.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    using System.Collections.Generic;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
    /// <summary>
    /// When the component is reached as a routable page, LayoutChooser wraps it. The attribute has
    /// no effect when the component is nested inside another component's markup.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.LayoutAttribute(typeof(global::FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    public class AitisiAdeiasDiastimata : global::FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimataBase
    {
        /// <summary>
        /// An ancestor must supply this through a CascadingValue. BuildRenderTree reads its
        /// WindowSize without a null check, so rendering fails when no ancestor provides it.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.CascadingParameter]
        public global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components.AppMediaQueriesManager AppMediaQueriesManager { get; set; }

        #pragma warning disable 1998
        /// <summary>
        /// Runs on every render. The integer first argument of each builder call is a fixed
        /// sequence number that the renderer uses to match frames between renders, so each call
        /// site keeps its own number and every loop iteration reuses the same numbers.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Model is dereferenced without a null check, so it must be set before the first
            // render. With an ErgazomenosId of -1, for example, the loader, header and both
            // interval layouts are skipped, and only the revocation modal and delete dialog below
            // are emitted.
            if (Model.ErgazomenosId >= 0)
            {
                // The loader sits above the header and gets IsLoading on each render, so it
                // reflects whatever value the base holds at that moment.
                __builder.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.EgLoader>(0);
                __builder.AddAttribute(1, "IsLoading", 
#nullable restore
IsLoading

#nullable disable
                );
                __builder.CloseComponent();
                // The heading stays open after its title span, so the optional entitlement summary
                // below is nested inside the same h6 before it closes.
                __builder.OpenElement(2, "h6");
                __builder.AddAttribute(3, "class", "taldevel-underlined-panel-header mt-2");
                __builder.AddMarkupContent(4, "<span>Διαστήματα Άδειας</span>");
#nullable restore
                 // Shown only while IsAnarrotikiInfoVisible is true. It pairs the label with a
                 // pill badge showing AnarrotikesInfo.SynoloImeronAll.
                 if (IsAnarrotikiInfoVisible)
                {

#nullable disable
                    __builder.OpenElement(5, "div");
                    __builder.AddAttribute(6, "class", "d-flex align-items-center");
                    __builder.AddMarkupContent(7, "<label class=\"mb-0\">ΔΙΚΑΙΟΥΜΕΝΕΣ ΑΝΑΡΡΩΤΙΚΕΣ</label>\r\n\r\n                ");
                    __builder.OpenElement(8, "span");
                    // The colour suffix comes from comparing SynoloImeronAll with zero. A value of
                    // 5 gives badge-success. A value of 0, a negative value or a null
                    // AnarrotikesInfo gives badge-danger, because the lifted comparison is false.
                    __builder.AddAttribute(9, "class", "badge badge-" + (
#nullable restore
                                                                   this.AnarrotikesInfo?.SynoloImeronAll > 0 ? "success" : "danger"
#nullable disable
                    ) + " badge-pill text-light ml-1");
                    __builder.AddAttribute(10, "style", "font-size:1.1rem;font-weight:700;");
                    // When AnarrotikesInfo is null the null-conditional yields null, so the badge
                    // renders with no text but keeps the danger styling.
                    __builder.AddContent(11, 
#nullable restore
                                                                                                                              this.AnarrotikesInfo?.SynoloImeronAll

#nullable disable
                    );
                    __builder.CloseElement();
                    __builder.CloseElement();
#nullable restore
                }

#nullable disable
                // Closes the header h6, which leaves the summary div inside the heading.
                __builder.CloseElement();
#nullable restore
                 // Only the ExtraSmall breakpoint selects the stacked layout. Every other
                 // breakpoint falls through to the table.
                 if (AppMediaQueriesManager.WindowSize == global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components.MediaQueryBreakpointSize.ExtraSmall)
                {
                    // Mobile View Mode

#nullable disable
#nullable restore
                     if (IsDiastimataAdeiasControlsEnabled)
                    {

#nullable disable
                        // The add button appears only while IsDiastimataAdeiasControlsEnabled is
                        // true, and both layouts call OnCreateItem with true. The callback is
                        // created with this as its receiver, so the component re-renders once the
                        // handler finishes.
                        __builder.OpenElement(12, "button");
                        __builder.AddAttribute(13, "class", "btn btn-outline-primary btn-sm mb-0 px-2");
                        __builder.AddAttribute(14, "type", "button");
                        __builder.AddAttribute(15, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
                                                                                                                                                  _ => OnCreateItem(true)

#nullable disable
                        ));
                        __builder.AddMarkupContent(16, "\r\n                Προσθήκη <i class=\"ml-3 fa fa-plus\"></i>");
                        __builder.CloseElement();
#nullable restore
                    }

#nullable disable
#nullable restore
                     // The emptiness test reads DiastimataVm, while the loop below walks
                     // DiastimataVmsXorisAnaklisi, so the rows shown come from the latter list. A
                     // null DiastimataVm counts as empty because the lifted comparison is false.
                     if (DiastimataVm?.Count > 0)
                    {

#nullable disable
#nullable restore
                         // The index i is read only while rendering, to pick the combo box data
                         // source. No handler captures it.
                         for (var i = 0; i < DiastimataVmsXorisAnaklisi.Count; i++)
                        {
                            // Copied into a per-iteration local so each closure below keeps a
                            // reference to its own row. This covers the combo box, the pickers,
                            // the time inputs, and the delete and revoke buttons, rather than any
                            // index value current when an event fires.
                            var diastimaVm = DiastimataVmsXorisAnaklisi[i];

#nullable disable
                            // Each interval becomes a wrapping flex box whose children use grid
                            // column classes. The type and hour blocks take the full width, while
                            // start and end share a line at col-6 each.
                            __builder.OpenElement(17, "div");
                            __builder.AddAttribute(18, "class", "diastima-adeias-box d-flex flex-row flex-wrap my-1");
                            __builder.OpenElement(19, "div");
                            __builder.AddAttribute(20, "class", "form-group col-12");
                            __builder.AddMarkupContent(21, "<label>Είδος Αδείας</label>");
#nullable restore
                             // When ShowDropDownEidosAdeias is false, the type appears as the
                             // plain text EidosAdeiasPerigrafi instead of an editable combo box.
                             if (diastimaVm.ShowDropDownEidosAdeias)
                            {

#nullable disable
                                // The first row (i == 0) is offered the full EidiAdeias list, and
                                // every later row gets FilteredEidiAdeias. With three rows, for
                                // example, the second and third draw from the filtered list. The
                                // strings Perigrafi and Id name the EidosAdeiasDto properties used
                                // for text and value, the filter uses Contains, and the same flag
                                // that gates the add button is passed in.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikComboBox_0(__builder, 22, 23, "w-100", 24, "300px", 25, 
#nullable restore
                                                            i == 0 ? EidiAdeias : FilteredEidiAdeias

#nullable disable
                                , 26, "Perigrafi", 27, "Id", 28, 
#nullable restore
                                                                            diastimaVm.EidosAdeiasId

#nullable disable
                                , 29, (
#nullable restore
                                                                                    () => diastimaVm.EidosAdeiasId

#nullable disable
                                ), 30, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                                                                         int?

#nullable disable
                                >(this, async (int? eidosAdeiasId) => // when using `bind-` we must specify the exact type (e.g. `int?`) if it is nullable
                                {
                                    // The selected id, which may be null, is not written straight
                                    // into the row. It is handed, together with the row, to
                                    // OnEidosAdeiasChangedInner, so any update of the row and what
                                    // depends on it happens there.
                                    await OnEidosAdeiasChangedInner(diastimaVm, eidosAdeiasId);
                                }), 31, "Επιλογή...", 32, IsDiastimataAdeiasControlsEnabled, 33, true, 34, true, 35, global::Telerik.Blazor.StringFilterOperator.Contains, 36, (global::Microsoft.AspNetCore.Components.RenderFragment<
#nullable restore
                                                                                                                                     EidosAdeiasDto

#nullable disable
                                >)((context) => (__builder2) => {
                                    // Each dropdown item is drawn from its EidosAdeiasDto context.
                                    var eidos = context;

#nullable disable
#nullable restore
                                         // Types whose TyposAdeias is Anarroti also show their
                                         // ImeresOriou. For example, a description X with
                                         // ImeresOriou 10 reads "X (10 Ημέρες)", while every other
                                         // type shows only Perigrafi.
                                         if (eidos.TyposAdeias == TyposAdeias.Anarroti)
                                        {

#nullable disable
                                            __builder2.AddContent(37, $"{eidos.Perigrafi} ({eidos.ImeresOriou} Ημέρες)");
#nullable restore
                                        }
                                        else
                                        {

#nullable disable
                                            __builder2.AddContent(38, eidos.Perigrafi);
#nullable restore
                                        }

#nullable disable
                                    }), 39, (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                                    // Keeps the popup list at least 300px wide even when the
                                    // full-width input is narrower.
                                    __builder2.OpenComponent<global::Telerik.Blazor.Components.ComboBoxPopupSettings>(40);
                                    __builder2.AddAttribute(41, "MinWidth", "300px");
                                    __builder2.CloseComponent();
                                }
                                ));
#nullable restore
                                                                                                                                                                                                         ;
                            }
                            else
                            {

#nullable disable
                                // Read-only case: only the stored description of the chosen type
                                // is shown.
                                __builder.AddContent(42, 
#nullable restore
                                          diastimaVm.EidosAdeiasPerigrafi

#nullable disable
                                );
                            }

#nullable disable
                            // Validation messages point at the Dto fields, not at the view-model
                            // properties the inputs bind to, so errors must be reported against
                            // Dto.EidosAdeiasId to appear here. ValidationMessage needs an
                            // EditContext cascaded from an enclosing form.
                            __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_1(__builder, 43, 44, (
#nullable restore
                                                        () => diastimaVm.Dto.EidosAdeiasId

#nullable disable
                            ));
                            __builder.CloseElement();
#nullable restore
                             // The hour-based block appears only when a type is chosen and its
                             // EpitrepeteOriaia is set. A null EidosAdeias falls back to false
                             // through ??.
                             if ((diastimaVm.EidosAdeias?.EpitrepeteOriaia ?? false))
                            {

#nullable disable
                                __builder.OpenElement(45, "div");
                                __builder.AddAttribute(46, "class", "form-group col-12");
                                __builder.AddMarkupContent(47, "<label>Ολιγόωρη</label>\r\n                            ");
                                __builder.OpenElement(48, "div");
                                __builder.AddAttribute(49, "class", "d-flex align-items-center justify-content-center");
                                // Two-way binding: the inferred callback assigns the new value to
                                // Oligoori, and the re-render that follows switches the start and
                                // end inputs between date pickers and time inputs.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikCheckBox_2(__builder, 50, 51, "ml-1", 52, IsDiastimataAdeiasControlsEnabled, 53, 
#nullable restore
                                                                             diastimaVm.Oligoori

#nullable disable
                                , 54, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                                                                     bool

#nullable disable
                                >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Oligoori = __value, diastimaVm.Oligoori)), 55, (
#nullable restore
                                                                                          () => diastimaVm.Oligoori

#nullable disable
                                ));
#nullable restore
                                 // With the hour toggle on, a single date picker here chooses the
                                 // day, and the start and end fields below become time-of-day
                                 // inputs.
                                 if (diastimaVm.Oligoori)
                                {

#nullable disable
                                    // Writes the chosen day into Apo and, through a separate
                                    // callback, calls OnDiastimaVmChanged with false. The full-day
                                    // pickers pass true instead. MaxAllowedDateForAitisiAdeias is
                                    // passed in, as it is to the full-day start picker.
                                    __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikDatePicker_3(__builder, 56, 57, "ml-1 w-100", 58, IsDiastimataAdeiasControlsEnabled, 59, 
#nullable restore
                                                                                             MaxAllowedDateForAitisiAdeias

#nullable disable
                                    , 60, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Object>(this, async () =>
                                    {
                                        await OnDiastimaVmChanged(diastimaVm, false);
                                    }), 61, 
#nullable restore
                                                        diastimaVm.Apo

#nullable disable
                                    , 62, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                                         System.DateTime

#nullable disable
                                    >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Apo = __value, diastimaVm.Apo)), 63, (
#nullable restore
                                                         () => diastimaVm.Apo

#nullable disable
                                    ));
                                }

#nullable disable
                                // Both this message and the one under the start field read
                                // Dto.Apo, so a type that allows hours can show the same error in
                                // two places.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_4(__builder, 64, 65, (
#nullable restore
                                                        () => diastimaVm.Dto.Apo

#nullable disable
                                ));
                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                            // Start field at half width. The asterisk in its label marks it as
                            // required.
                            __builder.OpenElement(66, "div");
                            __builder.AddAttribute(67, "class", "form-group col-6");
                            __builder.AddMarkupContent(68, "<label>Από*</label>");
#nullable restore
                             // The Oligoori flag decides the input kind: a time string in hour
                             // mode, otherwise a date picker bound to Apo.
                             if (diastimaVm.Oligoori)
                            {
                                // TimeInput receives the inverse of
                                // IsDiastimataAdeiasControlsEnabled as Disabled, while the Telerik
                                // controls receive the flag itself. Its value is the string form
                                // OraEnarxisString.
                                __builder.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.TimeInput>(69);
                                __builder.AddAttribute(70, "Disabled", 
#nullable restore
                                      !IsDiastimataAdeiasControlsEnabled

#nullable disable
                                );
                                __builder.AddAttribute(71, "Value", 
#nullable restore
                                      diastimaVm.OraEnarxisString

#nullable disable
                                );
                                // The typed text is not written back directly. OnTimeValueChanged
                                // receives the raw string, the row and the name "OraEnarxis" from
                                // nameof, so one handler serves both the start and end times.
                                __builder.AddAttribute(72, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, async (string val) =>
                                {
                                    await OnTimeValueChanged(val, diastimaVm, nameof(diastimaVm.OraEnarxis));
                                }));
                                __builder.CloseComponent();
                            }
                            else
                            {
                                // Full-day start picker. Apo is bound two-way, and the extra
                                // callback calls OnDiastimaVmChanged with true.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikDatePicker_5(__builder, 73, 74, "w-100", 75, IsDiastimataAdeiasControlsEnabled, 76, 
#nullable restore
                                                                MaxAllowedDateForAitisiAdeias

#nullable disable
                                , 77, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Object>(this, async () =>
                                    {
                                        await OnDiastimaVmChanged(diastimaVm, true);
                                    }), 78, 
#nullable restore
                                           diastimaVm.Apo

#nullable disable
                                , 79, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                            System.DateTime

#nullable disable
                                >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Apo = __value, diastimaVm.Apo)), 80, (
#nullable restore
                                            () => diastimaVm.Apo

#nullable disable
                                ));
                            }

#nullable disable
                            // Shows Dto.Apo errors under the start field in both time and date
                            // modes.
                            __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_6(__builder, 81, 82, (
#nullable restore
                                                        () => diastimaVm.Dto.Apo

#nullable disable
                            ));
                            __builder.CloseElement();
                            __builder.AddMarkupContent(83, "\r\n                    ");
                            __builder.OpenElement(84, "div");
                            __builder.AddAttribute(85, "class", "form-group col-6");
                            // End field, mirroring the start field but working on Eos and
                            // OraLixis.
                            __builder.AddMarkupContent(86, "<label>Εώς*</label>");
#nullable restore
                             if (diastimaVm.Oligoori)
                            {
                                // Same as the start time input but reads OraLixisString.
                                // Parameters are matched by name, so the different attribute order
                                // has no effect.
                                __builder.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.TimeInput>(87);
                                __builder.AddAttribute(88, "Value", 
#nullable restore
                                      diastimaVm.OraLixisString

#nullable disable
                                );
                                __builder.AddAttribute(89, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, async (string val) =>
                                {
                                    // nameof yields "OraLixis", which tells OnTimeValueChanged to
                                    // update the end time.
                                    await OnTimeValueChanged(val, diastimaVm, nameof(diastimaVm.OraLixis));
                                }));
                                __builder.AddAttribute(90, "Disabled", 
#nullable restore
                                       !IsDiastimataAdeiasControlsEnabled

#nullable disable
                                );
                                __builder.CloseComponent();
                            }
                            else
                            {
                                // End-date picker bound two-way to Eos. It also reports changes
                                // through OnDiastimaVmChanged with true.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikDatePicker_7(__builder, 91, 92, "w-100", 93, IsDiastimataAdeiasControlsEnabled, 94, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Object>(this, async () =>
                                    {
                                        await OnDiastimaVmChanged(diastimaVm, true);
                                    }), 95, 
#nullable restore
                                           diastimaVm.Eos

#nullable disable
                                , 96, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                            System.DateTime

#nullable disable
                                >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Eos = __value, diastimaVm.Eos)), 97, (
#nullable restore
                                            () => diastimaVm.Eos

#nullable disable
                                ));
                            }

#nullable disable
                            // Errors under the end field are read from Dto.Diarkeia, so a message
                            // recorded on the Dto's duration property surfaces here rather than
                            // under a field of its own.
                            __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_8(__builder, 98, 99, (
#nullable restore
                                                        () => diastimaVm.Dto.Diarkeia

#nullable disable
                            ));
                            __builder.CloseElement();
                            __builder.AddMarkupContent(100, "\r\n                    ");
                            __builder.OpenElement(101, "div");
                            // The net-duration block takes half the width when the row has
                            // revocations, leaving room for the revocation block beside it. With
                            // none, it spans the whole line.
                            __builder.AddAttribute(102, "class", "form-group " + (
#nullable restore
                                                 diastimaVm.Anakliseis?.Count > 0 ? "col-6" : "col-12"

#nullable disable
                            ) + " d-flex flex-column");
                            __builder.AddMarkupContent(103, "<label>Καθαρή Διάρκεια</label>");
#nullable restore
                             // A spinner replaces the value while IsKatharesImeresLoading is true.
                             // The ?? false treats a null row as not loading.
                             if (diastimaVm?.IsKatharesImeresLoading ?? false)
                            {

#nullable disable
                                __builder.AddMarkupContent(104, "<i class=\"fas fa-spinner fa-spin text-primary\"></i>");
#nullable restore
                            }
                            else if (diastimaVm.Oligoori)
                            {

#nullable disable
                                // In hour mode the net duration is KatharesOres followed by the
                                // hours label. For example, 3 reads "3 Ώρες".
                                __builder.AddContent(105, $"{diastimaVm?.KatharesOres} Ώρες");
#nullable restore
                            }
                            else
                            {

#nullable disable
                                // In full-day mode KatharesImeres is formatted with "0.###", which
                                // keeps at most three decimals and drops trailing zeros: 2 gives
                                // "2", 1.5 gives "1.5" and 0.33333 gives "0.333". The decimal
                                // separator follows the current culture.
                                __builder.AddContent(106, 
#nullable restore
                                            diastimaVm?.KatharesImeres.ToString("0.###") + " Ημέρες"

#nullable disable
                                );
#nullable restore
                            }

#nullable disable
                            __builder.CloseElement();
#nullable restore
                             // The revocation block is rendered only when the row already has
                             // revocations, so inside it the button below always takes its
                             // edit-icon branch.
                             if (diastimaVm.Anakliseis?.Count > 0)
                            {

#nullable disable
                                __builder.OpenElement(107, "div");
                                __builder.AddAttribute(108, "class", "form-group col-6");
                                __builder.AddMarkupContent(109, "<label>Ανάκληση</label>\r\n                            ");
                                __builder.OpenElement(110, "div");
                                __builder.AddAttribute(111, "class", "d-flex align-items-center justify-content-between");
                                __builder.OpenElement(112, "div");
                                __builder.AddAttribute(113, "class", "d-flex flex-column");
#nullable restore
                                 // Each revocation is emitted as its own span, stacked by the flex
                                 // column, using its text form.
                                 foreach (var anaklisi in diastimaVm.Anakliseis)
                                {

#nullable disable
                                    __builder.OpenElement(114, "span");
                                    __builder.AddContent(115, 
#nullable restore
                                   anaklisi

#nullable disable
                                    );
                                    __builder.CloseElement();
#nullable restore
                                }

#nullable disable
                                __builder.CloseElement();
#nullable restore
                                 // The revoke button depends on Model.IsAllowedAnaklisi for the
                                 // user held by _appStateSrv. A null Model yields false through ??
                                 // and hides the button.
                                 if (Model?.IsAllowedAnaklisi(_appStateSrv.User) ?? false)
                                {

#nullable disable
                                    __builder.OpenElement(116, "button");
                                    __builder.AddAttribute(117, "class", "btn btn-outline-warning btn-sm mb-0 px-2");
                                    __builder.AddAttribute(118, "type", "button");
                                    // Hands this row to OnAnaklisiDiastimatonOpenModalClicked. The
                                    // modal near the end is open while DiastimaForAnaklisi is
                                    // non-null.
                                    __builder.AddAttribute(119, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
                                                                                                                                                              e => OnAnaklisiDiastimatonOpenModalClicked(diastimaVm)

#nullable disable
                                    ));
                                    __builder.OpenElement(120, "i");
                                    // The icon is an edit symbol when revocations exist and a plus
                                    // otherwise. The leading space only pads the class string.
                                    __builder.AddAttribute(121, "class", " " + (
#nullable restore
                                                          diastimaVm.Anakliseis?.Count > 0 ? "far fa-edit" : "fas fa-plus"

#nullable disable
                                    ));
                                    __builder.CloseElement();
                                    __builder.CloseElement();
#nullable restore
                                }

#nullable disable
                                __builder.CloseElement();
                                __builder.CloseElement();
#nullable restore
                            }

#nullable disable
#nullable restore
                             // The delete button follows the same
                             // IsDiastimataAdeiasControlsEnabled flag as the add button.
                             if (IsDiastimataAdeiasControlsEnabled)
                            {

#nullable disable
                                __builder.OpenElement(122, "div");
                                __builder.AddAttribute(123, "class", "form-group col-12 d-flex justify-content-center");
                                __builder.OpenElement(124, "button");
                                __builder.AddAttribute(125, "class", "btn btn-outline-danger btn-sm mb-0 px-2");
                                __builder.AddAttribute(126, "type", "button");
                                // Deleting takes two steps. The click only stores the row in
                                // DiastimaToDelete, which makes the confirmation dialog visible,
                                // and OnDeleteItemClicked runs only after the user confirms.
                                __builder.AddAttribute(127, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
                                                                                                                                              e => { DiastimaToDelete = diastimaVm; }

#nullable disable
                                ));
                                __builder.AddMarkupContent(128, "\r\n                                Διαγραφή <i class=\"ml-3 fa fa-minus\"></i>");
                                __builder.CloseElement();
                                __builder.CloseElement();
#nullable restore
                            }

#nullable disable
                            __builder.CloseElement();
#nullable restore
                        }

#nullable disable
#nullable restore
                    }
                    else
                    {

#nullable disable
                        // Shown when DiastimataVm is null or empty. It uses the same tr/td markup
                        // as the table's empty row.
                        __builder.AddMarkupContent(129, "<tr class=\"py-2\"><td colspan=\"6\"><span class=\"text-warning\"><i class=\"fas fa-exclamation-circle\"></i> Δεν έχουν προστεθεί διαστήματα στην Αίτηση\r\n                    </span></td></tr>");
#nullable restore
                    }

#nullable disable
#nullable restore
                }
                else
                {
                    // Desktop View Mode

#nullable disable
                    __builder.OpenElement(130, "div");
                    // Table layout. The responsive wrapper lets the table scroll horizontally when
                    // it is wider than its container.
                    __builder.AddAttribute(131, "class", "table-responsive");
                    __builder.OpenElement(132, "table");
                    __builder.AddAttribute(133, "class", "table table-bordered table-striped table-sm mb-0");
                    __builder.AddAttribute(134, "style", "text-align:center");
                    __builder.OpenElement(135, "thead");
                    __builder.OpenElement(136, "tr");
                    // Six data columns, each a sixth of the width. The asterisks mark the required
                    // ones.
                    __builder.AddMarkupContent(137, "<th style=\"width: calc(100% / 6);\">Είδος Αδείας*</th>\r\n                        ");
                    __builder.AddMarkupContent(138, "<th style=\"width: calc(100% / 6);\">Ολιγόωρη</th>\r\n                        ");
                    __builder.AddMarkupContent(139, "<th style=\"width: calc(100% / 6);\">Από*</th>\r\n                        ");
                    __builder.AddMarkupContent(140, "<th style=\"width: calc(100% / 6);\">Έως*</th>\r\n                        ");
                    __builder.AddMarkupContent(141, "<th style=\"width: calc(100% / 6);\">Καθαρή Διάρκεια</th>\r\n                        ");
                    __builder.AddMarkupContent(142, "<th style=\"width: calc(100% / 6);\">Ανάκληση</th>");
#nullable restore
                     // A seventh, 70px header cell holding the add button exists only while
                     // controls are enabled. It matches the delete cell added to each row under
                     // the same flag.
                     if (IsDiastimataAdeiasControlsEnabled)
                    {

#nullable disable
                        __builder.OpenElement(143, "th");
                        __builder.AddAttribute(144, "style", "width:70px;");
                        __builder.OpenElement(145, "button");
                        __builder.AddAttribute(146, "class", "btn btn-outline-primary btn-sm mb-0 px-2");
                        __builder.AddAttribute(147, "type", "button");
                        __builder.AddAttribute(148, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
                                                                                                                                              _ => OnCreateItem(true)

#nullable disable
                        ));
                        __builder.AddMarkupContent(149, "<i class=\"fa fa-plus\"></i>");
                        __builder.CloseElement();
                        __builder.CloseElement();
#nullable restore
                    }

#nullable disable
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(150, "\r\n                ");
                    __builder.OpenElement(151, "tbody");
#nullable restore
                     // Same emptiness test as the stacked layout. DiastimataVm decides between
                     // rows and the empty message, while the rows come from
                     // DiastimataVmsXorisAnaklisi.
                     if (DiastimataVm?.Count > 0)
                    {
#nullable restore
                         // Rows carry no key, so between renders the renderer pairs old and new
                         // rows by their position in the list.
                         for (var i = 0; i < DiastimataVmsXorisAnaklisi.Count; i++)
                        {
                            // Per-row local captured by this row's handlers, for the same reason
                            // as in the stacked layout.
                            var diastimaVm = DiastimataVmsXorisAnaklisi[i];

#nullable disable
                            // One table row per interval, with cells in header order.
                            __builder.OpenElement(152, "tr");
                            __builder.OpenElement(153, "td");
#nullable restore
                             if (diastimaVm.ShowDropDownEidosAdeias)
                            {

#nullable disable
                                // Same data-source rule as the stacked layout: EidiAdeias for the
                                // first row and FilteredEidiAdeias for every later one.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikComboBox_9(__builder, 154, 155, "w-100", 156, "300px", 157, 
#nullable restore
                                                            i == 0 ? EidiAdeias : FilteredEidiAdeias

#nullable disable
                                , 158, "Perigrafi", 159, "Id", 160, 
#nullable restore
                                                                            diastimaVm.EidosAdeiasId

#nullable disable
                                , 161, (
#nullable restore
                                                                                    () => diastimaVm.EidosAdeiasId

#nullable disable
                                ), 162, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                                                                         int?

#nullable disable
                                >(this, async (int? eidosAdeiasId) => // when using `bind-` we must specify the exact type (e.g. `int?`) if it is nullable
                                {
                                    // Routed through OnEidosAdeiasChangedInner with the row
                                    // instead of being assigned directly.
                                    await OnEidosAdeiasChangedInner(diastimaVm, eidosAdeiasId);
                                }), 163, "Επιλογή...", 164, IsDiastimataAdeiasControlsEnabled, 165, true, 166, true, 167, global::Telerik.Blazor.StringFilterOperator.Contains, 168, (global::Microsoft.AspNetCore.Components.RenderFragment<
#nullable restore
                                                                                                                                     EidosAdeiasDto

#nullable disable
                                >)((context) => (__builder2) => {
                                    var eidos = context;

#nullable disable
#nullable restore
                                        // Anarroti types show their ImeresOriou in the item text
                                        // here as well.
                                        if (eidos.TyposAdeias == TyposAdeias.Anarroti)
                                        {

#nullable disable
                                            __builder2.AddContent(169, $"{eidos.Perigrafi} ({eidos.ImeresOriou} Ημέρες)");
#nullable restore
                                        }
                                        else
                                        {

#nullable disable
                                            __builder2.AddContent(170, eidos.Perigrafi);
#nullable restore
                                        }

#nullable disable
                                    }), 171, (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                                    // A 300px minimum keeps long descriptions readable even though
                                    // the column is only a sixth of the table width.
                                    __builder2.OpenComponent<global::Telerik.Blazor.Components.ComboBoxPopupSettings>(172);
                                    __builder2.AddAttribute(173, "MinWidth", "300px");
                                    __builder2.CloseComponent();
                                }
                                ));
#nullable restore
                                                                                                                                                                                                         ;
                            }
                            else
                            {

#nullable disable
                                // Read-only case: the stored type description replaces the combo
                                // box.
                                __builder.AddContent(174, 
#nullable restore
                                      diastimaVm.EidosAdeiasPerigrafi

#nullable disable
                                );
                            }

#nullable disable
                            // Type errors come from Dto.EidosAdeiasId, as in the stacked layout.
                            __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_10(__builder, 175, 176, (
#nullable restore
                                                    () => diastimaVm.Dto.EidosAdeiasId

#nullable disable
                            ));
                            __builder.CloseElement();
                            __builder.AddMarkupContent(177, "\r\n                            ");
                            __builder.OpenElement(178, "td");
                            __builder.AddAttribute(179, "class", "text-center");
                            // The hour column has three cases. No type chosen shows a dash, a type
                            // with EpitrepeteOriaia shows the toggle, and any other type shows a
                            // warning that hours are not allowed.
                            if (diastimaVm.EidosAdeias is null)
                            {
                                __builder.AddMarkupContent(180, "<span> - </span>");
                            }
#nullable restore
                            else if (diastimaVm.EidosAdeias.EpitrepeteOriaia)
                            {

#nullable disable
                                __builder.OpenElement(181, "div");
                                __builder.AddAttribute(182, "class", "d-flex align-items-center justify-content-center");
                                // Checkbox bound two-way to Oligoori. Toggling it re-renders the
                                // start and end cells as time inputs or date pickers.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikCheckBox_11(__builder, 183, 184, "ml-1", 185, IsDiastimataAdeiasControlsEnabled, 186, 
#nullable restore
                                                                             diastimaVm.Oligoori

#nullable disable
                                , 187, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                                                                     bool

#nullable disable
                                >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Oligoori = __value, diastimaVm.Oligoori)), 188, (
#nullable restore
                                                                                          () => diastimaVm.Oligoori

#nullable disable
                                ));
#nullable restore
                                 if (diastimaVm.Oligoori)
                                {

#nullable disable
                                    // In hour mode the day picker sits in this cell beside the
                                    // toggle, and its change callback passes false to
                                    // OnDiastimaVmChanged.
                                    __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikDatePicker_12(__builder, 189, 190, "ml-1 w-100", 191, IsDiastimataAdeiasControlsEnabled, 192, 
#nullable restore
                                                                                             MaxAllowedDateForAitisiAdeias

#nullable disable
                                    , 193, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Object>(this, async () =>
                                    {
                                        await OnDiastimaVmChanged(diastimaVm, false);
                                    }), 194, 
#nullable restore
                                                        diastimaVm.Apo

#nullable disable
                                    , 195, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                                         System.DateTime

#nullable disable
                                    >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Apo = __value, diastimaVm.Apo)), 196, (
#nullable restore
                                                         () => diastimaVm.Apo

#nullable disable
                                    ));
                                }

#nullable disable
                                // Dto.Apo errors appear in this cell inside the EpitrepeteOriaia
                                // branch, as well as in the start cell.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_13(__builder, 197, 198, (
#nullable restore
                                                            () => diastimaVm.Dto.Apo

#nullable disable
                                ));
                                __builder.CloseElement();
#nullable restore
                            }
                            else
                            {

#nullable disable
                                // Shown for a chosen type whose EpitrepeteOriaia is false, so the
                                // toggle cannot be reached.
                                __builder.AddMarkupContent(199, "<small class=\"text-warning mt-1\"><i class=\"fas fa-exclamation-circle\"></i> Δεν επιτρέπεται\r\n                                    </small>");
#nullable restore
                            }

#nullable disable
                            __builder.CloseElement();
                            __builder.AddMarkupContent(200, "\r\n                            ");
                            __builder.OpenElement(201, "td");
#nullable restore
                             // Start cell: a time input in hour mode, otherwise a date picker that
                             // also receives MaxAllowedDateForAitisiAdeias.
                             if (diastimaVm.Oligoori)
                            {
                                __builder.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.TimeInput>(202);
                                __builder.AddAttribute(203, "Disabled", 
#nullable restore
                                      !IsDiastimataAdeiasControlsEnabled

#nullable disable
                                );
                                __builder.AddAttribute(204, "Value", 
#nullable restore
                                      diastimaVm.OraEnarxisString

#nullable disable
                                );
                                __builder.AddAttribute(205, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, async (string val) =>
                                {
                                    // Passes "OraEnarxis" as the field name, so the handler
                                    // updates the start time of this row.
                                    await OnTimeValueChanged(val, diastimaVm, nameof(diastimaVm.OraEnarxis));
                                }));
                                __builder.CloseComponent();
                            }
                            else
                            {
                                // Full-day start picker. Apo is bound two-way, and a separate
                                // callback calls OnDiastimaVmChanged with true.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikDatePicker_14(__builder, 206, 207, "w-100", 208, IsDiastimataAdeiasControlsEnabled, 209, 
#nullable restore
                                                                MaxAllowedDateForAitisiAdeias

#nullable disable
                                , 210, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Object>(this, async () =>
                                    {
                                        await OnDiastimaVmChanged(diastimaVm, true);
                                    }), 211, 
#nullable restore
                                           diastimaVm.Apo

#nullable disable
                                , 212, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                            System.DateTime

#nullable disable
                                >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Apo = __value, diastimaVm.Apo)), 213, (
#nullable restore
                                            () => diastimaVm.Apo

#nullable disable
                                ));
                            }

#nullable disable
                            // Start-field errors, read from Dto.Apo.
                            __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_15(__builder, 214, 215, (
#nullable restore
                                                            () => diastimaVm.Dto.Apo

#nullable disable
                            ));
                            __builder.CloseElement();
                            __builder.AddMarkupContent(216, "\r\n                            ");
                            __builder.OpenElement(217, "td");
#nullable restore
                             // End cell, mirroring the start cell with OraLixis and Eos.
                             if (diastimaVm.Oligoori)
                            {
                                __builder.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.TimeInput>(218);
                                __builder.AddAttribute(219, "Value", 
#nullable restore
                                      diastimaVm.OraLixisString

#nullable disable
                                );
                                __builder.AddAttribute(220, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, async (string val) =>
                                {
                                    await OnTimeValueChanged(val, diastimaVm, nameof(diastimaVm.OraLixis));
                                }));
                                __builder.AddAttribute(221, "Disabled", 
#nullable restore
                                       !IsDiastimataAdeiasControlsEnabled

#nullable disable
                                );
                                __builder.CloseComponent();
                            }
                            else
                            {
                                // Full-day end picker bound to Eos, which also notifies
                                // OnDiastimaVmChanged with true.
                                __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateTelerikDatePicker_16(__builder, 222, 223, "w-100", 224, IsDiastimataAdeiasControlsEnabled, 225, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Object>(this, async () =>
                                {
                                    await OnDiastimaVmChanged(diastimaVm, true);
                                }), 226, 
#nullable restore
                                           diastimaVm.Eos

#nullable disable
                                , 227, global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                            System.DateTime

#nullable disable
                                >(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => diastimaVm.Eos = __value, diastimaVm.Eos)), 228, (
#nullable restore
                                            () => diastimaVm.Eos

#nullable disable
                                ));
                            }

#nullable disable
                            // End-cell errors are read from Dto.Diarkeia rather than from an
                            // end-date field.
                            __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimata.TypeInference.CreateValidationMessage_17(__builder, 229, 230, (
#nullable restore
                                                            () => diastimaVm.Dto.Diarkeia

#nullable disable
                            ));
                            __builder.CloseElement();
                            __builder.AddMarkupContent(231, "\r\n                            ");
                            __builder.OpenElement(232, "td");
#nullable restore
                             // The spinner stands in for the duration while
                             // IsKatharesImeresLoading is true.
                             if (diastimaVm?.IsKatharesImeresLoading ?? false)
                            {

#nullable disable
                                __builder.AddMarkupContent(233, "<i class=\"fas fa-spinner fa-spin text-primary\"></i>");
#nullable restore
                            }
                            else if (diastimaVm.Oligoori)
                            {

#nullable disable
                                // Hour mode shows KatharesOres followed by the hours label.
                                __builder.AddContent(234, $"{diastimaVm?.KatharesOres} Ώρες");
#nullable restore
                            }
                            else
                            {

#nullable disable
                                // Full-day mode uses the "0.###" format, so 2.25 reads "2.25
                                // Ημέρες" and 4 reads "4 Ημέρες".
                                __builder.AddContent(235, 
#nullable restore
                                            diastimaVm?.KatharesImeres.ToString("0.###") + " Ημέρες"

#nullable disable
                                );
#nullable restore
                            }

#nullable disable
                            __builder.CloseElement();
                            __builder.AddMarkupContent(236, "\r\n                            ");
                            __builder.OpenElement(237, "td");
                            __builder.OpenElement(238, "div");
                            __builder.AddAttribute(239, "class", "d-flex align-items-center justify-content-between");
                            __builder.OpenElement(240, "div");
                            __builder.AddAttribute(241, "class", "d-flex flex-column");
#nullable restore
                             // Unlike the stacked layout, the revocation cell is present in every
                             // table row, and it lists revocations only when there are some.
                             if (diastimaVm.Anakliseis?.Count > 0)
                            {
#nullable restore
                                 foreach (var anaklisi in diastimaVm.Anakliseis)
                                {

#nullable disable
                                    __builder.OpenElement(242, "span");
                                    __builder.AddContent(243, 
#nullable restore
                                   anaklisi

#nullable disable
                                    );
                                    __builder.CloseElement();
#nullable restore
                                }
                            }

#nullable disable
                            __builder.CloseElement();
#nullable restore
                             // Same permission check as the stacked layout. A null Model hides the
                             // button.
                             if (Model?.IsAllowedAnaklisi(_appStateSrv.User) ?? false)
                            {

#nullable disable
                                __builder.OpenElement(244, "button");
                                __builder.AddAttribute(245, "class", "btn btn-outline-warning btn-sm mb-0 px-2");
                                __builder.AddAttribute(246, "type", "button");
                                __builder.AddAttribute(247, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
                                                                                                                                                              e => OnAnaklisiDiastimatonOpenModalClicked(diastimaVm)

#nullable disable
                                ));
                                __builder.OpenElement(248, "i");
                                // A row with no revocations gets the plus icon here, because the
                                // button is not nested inside the revocation check.
                                __builder.AddAttribute(249, "class", " " + (
#nullable restore
                                                      diastimaVm.Anakliseis?.Count > 0 ? "far fa-edit" : "fas fa-plus"

#nullable disable
                                ));
                                __builder.CloseElement();
                                __builder.CloseElement();
#nullable restore
                            }

#nullable disable
                            __builder.CloseElement();
                            __builder.CloseElement();
#nullable restore
                             // The delete cell exists only while controls are enabled, which keeps
                             // rows in line with the optional add column in the header.
                             if (IsDiastimataAdeiasControlsEnabled)
                            {

#nullable disable
                                __builder.OpenElement(250, "td");
                                __builder.AddAttribute(251, "style", "width:70px;");
                                __builder.OpenElement(252, "button");
                                __builder.AddAttribute(253, "class", "btn btn-outline-danger btn-sm mb-0 px-2");
                                __builder.AddAttribute(254, "type", "button");
                                // Stores the row for deletion. The confirmation dialog below
                                // decides whether OnDeleteItemClicked runs.
                                __builder.AddAttribute(255, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
                                                                                                                                              e => { DiastimaToDelete = diastimaVm; }

#nullable disable
                                ));
                                __builder.AddMarkupContent(256, "<i class=\"fa fa-minus\"></i>");
                                __builder.CloseElement();
                                __builder.CloseElement();
#nullable restore
                            }

#nullable disable
                            __builder.CloseElement();
#nullable restore
                        }

#nullable disable
#nullable restore
                    }
                    else
                    {

#nullable disable
                        // colspan 6 covers the six data columns. The optional action column is not
                        // included.
                        __builder.AddMarkupContent(257, "<tr class=\"py-2\"><td colspan=\"6\"><span class=\"text-warning\"><i class=\"fas fa-exclamation-circle\"></i> Δεν έχουν προστεθεί διαστήματα στην Αίτηση\r\n                            </span></td></tr>");
#nullable restore
                    }

#nullable disable
                    // Closes tbody, table and the responsive wrapper, in that order.
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }

#nullable disable
            // Emitted on every render, whether or not the interval section above was drawn. Only
            // its IsOpen value changes.
            __builder.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.Modal>(258);
            __builder.AddAttribute(259, "WindowSize", "md");
            __builder.AddAttribute(260, "Title", "Επιλέξτε τις ημερομηνίες αδειών προς Ανάκληση");
            // Open exactly while DiastimaForAnaklisi is non-null, so whatever sets or clears that
            // property opens or closes the modal.
            __builder.AddAttribute(261, "IsOpen", 
#nullable restore
      DiastimaForAnaklisi != null

#nullable disable
            );
            // Closing calls OnAnaklisiModalClosed. The bool passed by the modal is ignored.
            __builder.AddAttribute(262, "ModalClosed", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                           bool

#nullable disable
            >(this, 
#nullable restore
                         e => OnAnaklisiModalClosed()

#nullable disable
            ));
            // The modal body is a fragment evaluated with the current DiastimaForAnaklisi and
            // AnakliseisDiastimatos each time the modal renders.
            __builder.AddAttribute(263, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // The revocation editor gets the selected interval and AnakliseisDiastimatos, with
                // IsEditMode fixed to true.
                __builder2.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeiasDiastimataAnakliseis>(264);
                __builder2.AddAttribute(265, "DiastimaForAnaklisi", 
#nullable restore
                       DiastimaForAnaklisi

#nullable disable
                );
                __builder2.AddAttribute(266, "AnakliseisDiastimata", 
#nullable restore
                       AnakliseisDiastimatos

#nullable disable
                );
                __builder2.AddAttribute(267, "IsEditMode", 
#nullable restore
                       true

#nullable disable
                );
                // When the editor finishes, it passes a list of DiastimaAdeiasVm to
                // OnAnaklisiDiastimatonExecuted, and this component re-renders afterwards.
                __builder2.AddAttribute(268, "OnAnaklisiEditCompleted", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<
#nullable restore
                                                                      List<DiastimaAdeiasVm>

#nullable disable
                >(this, 
#nullable restore
                                            OnAnaklisiDiastimatonExecuted

#nullable disable
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(269, "\r\n\r\n");
            // Delete confirmation, also emitted on every render. Its visibility is derived from
            // DiastimaToDelete.
            __builder.OpenComponent<global::FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.ConfirmationDialog>(270);
            // Confirming awaits OnDeleteItemClicked, which takes no argument, so it receives no
            // row from the dialog itself.
            __builder.AddAttribute(271, "OnConfirm", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () =>
            {
                await OnDeleteItemClicked();
            }));
            __builder.AddAttribute(272, "NotificationType", global::FenraRo.AnthropinoDynamiko.DataModel.NotificationType.Warn);
            // Visible exactly while DiastimaToDelete holds a row, as set by either layout's delete
            // button.
            __builder.AddAttribute(273, "Visible", 
#nullable restore
                                      DiastimaToDelete != null

#nullable disable
            );
            // Cancelling clears DiastimaToDelete, which hides the dialog on the re-render that
            // follows the callback.
            __builder.AddAttribute(274, "OnCancel", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, 
#nullable restore
                                                _ => DiastimaToDelete = null

#nullable disable
            ));
            // Warning-styled dialog whose text asks whether to delete the leave interval.
            __builder.AddAttribute(275, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το διάστημα Αδείας;");
            __builder.AddAttribute(276, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
