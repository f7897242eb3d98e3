/*
 * Renders the edit view for the contract held in SymvaseisStateService.EditSymvasi, and renders
 * nothing while the service or that contract is null. It shows the basic-fields component and a
 * create or save button. For a contract that already has an Id it also shows a delete button. A
 * three-tab strip follows, then a confirmation dialog. Deletion takes two steps: the delete button
 * stores the contract Id in IdSymvasisToDelete, which makes the dialog visible. Confirming passes
 * that Id to DeleteSymvasi, and cancelling clears it. Saving, deleting and document changes are
 * all handed to the state service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis.Partials;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergani;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis
{
    [Layout(typeof(LayoutChooser))]
    public partial class SymvasiDetail : ComponentBase
    {
        /// <summary>
        /// The same service instance is passed to three child components, so they all read and
        /// change the one EditSymvasi.
        /// </summary>
        [Parameter] public SymvaseisStateService SymvaseisStateService { get; set; }
        /// <summary>
        /// Only forwarded to the Ergani tab component; this component never reads it.
        /// </summary>
        [Parameter] public ProypiresiesStateService ProypiresiesStateService { get; set; }

        /// <summary>
        /// A non-null value means a delete is waiting for confirmation; it alone decides whether
        /// the dialog is visible.
        /// </summary>
        public int? IdSymvasisToDelete { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The null-conditional covers both a missing service and no contract being edited; in
            // either case nothing is rendered, the dialog included.
            if (SymvaseisStateService?.EditSymvasi is not null )
            {
                __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis.Partials.VasikaStoixeiaSymvasis<SymvasiMeStoicheiaDto>>(0);
                __builder.AddAttribute(1, "SymvaseisStateService", SymvaseisStateService);
                __builder.AddAttribute(2, "EmfanisiPedionProsopikou", true);
                __builder.CloseComponent();

                __builder.OpenElement(3, "div");
                __builder.AddAttribute(4, "class");
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "d-flex");
                __builder.OpenElement(7, "button");
                __builder.AddAttribute(8, "class", "btn btn-primary mt-2 px-3");
                __builder.AddAttribute(9, "type", "button");
                // The click awaits the state service's OnSymvasiSaveClicked; this component keeps
                // no save logic of its own.
                __builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Func<Task>(SymvaseisStateService.OnSymvasiSaveClicked)));
                __builder.AddMarkupContent(11, "<i class=\"far fa-save\"></i> \r\n                ");
                // An Id of 0 marks a contract not yet stored, so the label reads ΔΗΜΙΟΥΡΓΙΑ
                // instead of ΑΠΟΘΗΚΕΥΣΗ.
                __builder.AddContent(12, SymvaseisStateService.EditSymvasi?.Id == 0 ? "ΔΗΜΙΟΥΡΓΙΑ" : "ΑΠΟΘΗΚΕΥΣΗ");
                __builder.CloseElement();
                // EditSymvasi is dereferenced without a null check here, which relies on the check
                // at the top of the method.
                if(SymvaseisStateService.EditSymvasi.Id != 0)
                  {
                      __builder.OpenElement(13, "button");
                      __builder.AddAttribute(14, "class", " btn btn-primary btn-danger mt-2 px-3 ml-auto");
                      __builder.AddAttribute(15, "type", "button");
                      // The click only records the Id, and the re-render that follows opens the
                      // dialog; nothing is deleted at this point.
                      __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action(() => IdSymvasisToDelete = SymvaseisStateService.EditSymvasi?.Id)));
                      __builder.AddMarkupContent(17, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ\r\n                ");
                      __builder.CloseElement();
                  }
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenComponent<TelerikTabStrip>(18);
                __builder.AddAttribute(19, "ChildContent", (RenderFragment) (__builder2 => {
                __builder2.OpenComponent<TabStripTab>(20);
                __builder2.AddAttribute(21, "Title", "Στοιχεία Σύμβασης");
                __builder2.AddAttribute(22, "ChildContent", (RenderFragment) (__builder3 =>
                {
                    
                    // This tab tests Id != 0, while the documents and Ergani tabs test Id > 0. For
                    // a new contract (Id 0) all three tabs render empty.
                    if (SymvaseisStateService.EditSymvasi?.Id != 0)
                    {
                        __builder3.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis.Partials.StoicheiaSymvasisList<SymvasiMeStoicheiaDto>>(23);
                        __builder3.AddAttribute(24,"Model", SymvaseisStateService.EditSymvasi);
                        __builder3.AddAttribute(25,"SymvaseisStateService", SymvaseisStateService);
                        __builder3.CloseComponent();
                    }
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(26, "\r\n        ");
                __builder2.OpenComponent<TabStripTab>(27);
                __builder2.AddAttribute(28, "Title", "Έγγραφα Σύμβασης");
                __builder2.AddAttribute(29, "ChildContent", (RenderFragment) (__builder3 =>
                {
                    if(SymvaseisStateService.EditSymvasi?.Id > 0)
                    {
                        __builder3.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa.EggrafaWithTypeList>(30);
                        __builder3.AddAttribute(31, "ErgazomenosId", SymvaseisStateService.ViewData.ErgazomenosId);
                        __builder3.AddAttribute(32, "DmsDomainTypeId", (int?) SymvaseisStateService.EditSymvasi.Id);
                        __builder3.AddAttribute(33, "DmsDomainTypeName", "SymvasiErgazomenou");
                        __builder3.AddAttribute(34, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.Symvasi.Name);
                        // Filters all EggrafaSymvaseon down to those whose DmsDomainTypeId equals
                        // this contract's Id. A new list is built on every render.
                        __builder3.AddAttribute(35, "Eggrafa", SymvaseisStateService.EggrafaSymvaseon.Where(es => es.DmsDomainTypeId == SymvaseisStateService.EditSymvasi.Id).ToList());
                        __builder3.AddAttribute(36, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);

                        // Document changes reported by the list are passed back to the state
                        // service through OnEggrafaErgazomenouChanged.
                        __builder3.AddAttribute(37, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<System.Collections.Generic.List<ErgazomenosEggrafoListDto>>(this, (System.Collections.Generic.List<ErgazomenosEggrafoListDto> lst) => SymvaseisStateService.OnEggrafaErgazomenouChanged(lst)));
                        __builder3.CloseComponent();
                    }
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(38, "\r\n        ");
                __builder2.OpenComponent<TabStripTab>(39);
                __builder2.AddAttribute(40, "Title", "Στοιχεία Εργάνη");
                __builder2.AddAttribute(41, "ChildContent", (RenderFragment) (__builder3 =>
                {
                    // The Ergani data component is only created for a contract with a positive Id.
                    if (SymvaseisStateService.EditSymvasi?.Id > 0)
                    {
                        __builder3.OpenComponent<StoixeiaSymvasisErgani>(42);
                        __builder3.AddAttribute(43, "SymvaseisStateService", SymvaseisStateService);
                        __builder3.AddAttribute(44, "ProypiresiesStateService", ProypiresiesStateService);

                        __builder3.CloseComponent();        
               }
                }));
                __builder2.CloseComponent();
                }));
                __builder.CloseComponent();

                __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.ConfirmationDialog>(45);
                __builder.AddAttribute(46, "OnConfirm", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async (object _) =>
                {
                  // The stored Id is passed as it stands, so a null would also reach
                  // DeleteSymvasi.
                  await SymvaseisStateService.DeleteSymvasi(IdSymvasisToDelete);
                })));
                // The dialog is visible exactly while a delete is pending.
                __builder.AddAttribute(47, "Visible", (IdSymvasisToDelete.HasValue ? true : false));
                __builder.AddAttribute(48, "OnCancel", (object) Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, (object _) => {

                    // Resetting to null hides the dialog without deleting anything.
                    IdSymvasisToDelete = default;
                })));
                __builder.AddAttribute(49, "ConfirmText", ("Είστε σίγουροι πως θέλετε να διαγράψετε την Σύμβαση;"));
                __builder.AddAttribute(50, "ConfirmTitle", ("Επιβεβαίωση Διαγραφής"));
                __builder.CloseComponent();
            }
        }  
    }   
}
