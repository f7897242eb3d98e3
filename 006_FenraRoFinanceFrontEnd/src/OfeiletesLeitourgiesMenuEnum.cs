/*
 * Names four menu operations with fixed values 0 to 3. Because Diagrafi is 0, an unassigned
 * variable of this enum equals Diagrafi.
 */
using FenraRo.Finance.Core.Abstractions.Subset;
using FenraRo.Finance.FrontEnd.Services;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.ViewModels;
using System.Net.Http;
using System.Net.Http.Json;
namespace FenraRo.Finance.FrontEnd
{
    public enum OfeiletesLeitourgiesMenuEnum
    {
        Diagrafi = 0,
        Sinxoneusi = 1,
        Kepyo = 2,
        Arsi = 3
    }
}
