/*
 * Numbers three menu operations from 1 to 3, so the default enum value of 0 matches no named
 * member.
 */
using FenraRo.Finance.FrontEnd.Services;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.ViewModels;
namespace FenraRo.Finance.FrontEnd
{
    public enum ApodeixeisEsodonLeitourgiesMenuEnum
    {
        AnagonisiBarcode = 1,
        AnagonisiFromFile = 2,
        Resta = 3,
    }
}
