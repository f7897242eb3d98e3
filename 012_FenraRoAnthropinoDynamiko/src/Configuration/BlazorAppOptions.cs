/*
 * Settings for a Blazor front end: the HrApp it serves, its title and a base address Uri.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.Configuration
{
    public class BlazorAppOptions
    {
        public HrApp HrApp { get; set; }
       
        public string AppTitle { get; set; }
        public Uri BaseAddressUri { get; set; }
    }
}
