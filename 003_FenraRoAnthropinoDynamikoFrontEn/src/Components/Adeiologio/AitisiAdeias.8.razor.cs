using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;

public partial class AitisiAdeias : IDisposable
{
}
