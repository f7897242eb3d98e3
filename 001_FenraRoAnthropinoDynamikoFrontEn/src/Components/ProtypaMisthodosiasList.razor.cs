/*
 * Supplies BaseList with ProtypoMisthodosiasListDto rows by fetching the current SubsetRequest
 * page through the GetListSubset action, and deletes the record whose id was stored in IdToDelete.
 */
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components
{
    namespace Diaxeirisi.ProtypoMisthodosias
    {
   
            [Layout(typeof(LayoutChooser))]
            public partial class ProtypaMisthodosiasList : BaseList<ProtypoMisthodosiasListDto>
            {
                [Inject]
                public ProtypaMisthodosiasHttpService ProtypaMisthodosiasHttpService { get; set; }

                /// <summary>
                /// Holds the id chosen for deletion until Delete runs; null means nothing is
                /// pending.
                /// </summary>
                public int? IdToDelete { get; set; } = null;
                public override async Task LoadSubset()
                {
                    Subset = await ProtypaMisthodosiasHttpService.GetSubset<ProtypoMisthodosiasListDto>(SubsetRequest, "GetListSubset");
                }
            
                public async Task Delete()
                {
                    // With no pending id no request is sent, but the id is still cleared and the
                    // grid reloaded.
                    if (IdToDelete != null)
                    {
                        await ProtypaMisthodosiasHttpService.Delete((int)IdToDelete);
                    }

                    // Clearing the id here stops a later Delete call from removing the same record
                    // again.
                    IdToDelete = null;
                    ReloadGridData();
                    StateHasChanged();
                }
            }

    
    }
}
