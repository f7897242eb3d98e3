using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public partial class EkdoseisDataService
{
}
