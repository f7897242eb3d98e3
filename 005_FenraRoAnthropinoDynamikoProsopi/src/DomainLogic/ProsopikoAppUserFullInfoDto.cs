/*
 * Extends AppUserFullInfoDto with an AppUserEgkriseisInfo flag set and implements
 * IProsopikoAppUserDto.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Interfaces;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ProsopikoAppUserFullInfoDto : AppUserFullInfoDto, IProsopikoAppUserDto
    {
        public AppUserEgkriseisInfo AppUserEgkriseisInfo { get; set; }
    }
}
