/*
 * One dated family-status entry for an employee, with a flag stored beside the
 * OikogeneiakiKatastasi value.
 */
using System;

using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType(entityName: "ErgazomenosOikogeneiakiKatastasi")]
    public class ErgazomenosOikogeneiakiKatastasiDto
        : EntityDto<int>
    {        
        public int ErgazomenosId { get; set; }
        public bool KidemonasMonogoneikis { get; set; }
        /// <summary>
        /// Apo is not nullable, so an unset start date reads as DateTime.MinValue.
        /// OikogeneiakiKatastasi defaults to its enum's zero value.
        /// </summary>
        public DateTime Apo { get; set; }
        public OikogeneiakiKatastasi OikogeneiakiKatastasi { get; set; }
    }
}
