/*
 * Blazor page served at /dapanes/aitiseis that only authorized users can reach. List behaviour
 * comes from BaseEntityComponentList over AitisiDapanonDto, and the injected HTTP service is this
 * page's data access.
 */
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;
using FenraRo.Finance.FrontEnd.Services;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
namespace FenraRo.Finance.FrontEnd.Pages.Dapanes.AitiseisDapanon
{
    [Authorize]
    [Route("/dapanes/aitiseis")]
    public partial class AitiseisList : BaseEntityComponentList<AitisiDapanonDto>
    {
        /// <summary>
        /// The Blazor injector sets this property after construction, so it is null inside the
        /// constructor.
        /// </summary>
        [Inject]
        public AitiseisDapanonHttpService AitiseisDapanonHttpSrv { get; set; }
    }
}
