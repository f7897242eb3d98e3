/*
 * Employee status with Greek display text: active, departed or inactive; no member equals 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum KatastasiErgazomenou
{
    [Description("Ενεργός")]
    Energos = 1,
    [Description("Αποχωρήσας")]
    Apochorisas = 2,
    [Description("Ανενεργός")]
    Passive = 3,
}
