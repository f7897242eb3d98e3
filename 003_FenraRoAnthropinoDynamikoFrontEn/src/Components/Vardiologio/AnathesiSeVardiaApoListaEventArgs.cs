/*
 * Plain data object that pairs an employee Id and a day with a list of Ids; it holds no logic.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio
{
    public class AnathesiSeVardiaApoListaEventArgs
    {
        public Int32 ErgazomenosId { get; set; }
        public DateTime Imera { get; set; }

        public List<Int32> VardiesIds { get; set; }
    }
}
