/*
 * Entity DTO, tagged ErgazomenosApochorisi, holding dates, decision, Fek and protocol fields for
 * one ErgazomenosId and TroposApochorisisId. Its read-only FullDescription joins several of these
 * fields into one Greek phrase.
 */
using System.Text;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

[EntityType("ErgazomenosApochorisi")]
public class ErgazomenosApochorisiDto : EntityDto<int>
{
    public int ErgazomenosId { get; set; }
    public int TroposApochorisisId { get; set; }
    public string? ForeasApochorisis { get; set; }
    public string? NomosApochorisis { get; set; }
    public DateTime? ImerominiaApochorisis { get; set; }
    public DateTime? ImerominiaLixis { get; set; }

    public string ApofasiArithmos { get; set; } = null!;
    public DateTime ImerominiaApofasis { get; set; }
    public string? Scholio { get; set; }

    public string? FekArithmos { get; set; }
    public DateTime? ImerominiaFek { get; set; }

    public int? ProtokolloId { get; set; }
    public string? ProtokolloArithmos { get; set; }
    public DateTime? ProtokolloImerominia { get; set; }
    public bool ProtokolloIsAuto { get; set; }

    /// <summary>
    /// The phrase is rebuilt on every read, so it always reflects the current fields. Each segment
    /// begins with a space, so the result starts with one, e.g. " στις 05/03/2021 σε X με Απόφαση
    /// 12/01/03/2021".
    /// </summary>
    public string FullDescription
    {
        get
        {
            var sb = new StringBuilder();
            // A null ImerominiaApochorisis formats as an empty string, leaving " στις " with no
            // date. The slashes in dd/MM/yyyy follow the current culture's date separator.
            sb.Append($" στις {ImerominiaApochorisis:dd/MM/yyyy}");
            if (!string.IsNullOrEmpty(ForeasApochorisis))
            {
                sb.Append($" σε {ForeasApochorisis}");
            }

            // The wording for NomosApochorisis depends on whether ForeasApochorisis has text. With
            // Foreas "X" and Nomos "Y" the output is " σε X Νομού Y". Without Foreas it is " σε
            // Νομό Y".
            if (!string.IsNullOrEmpty(NomosApochorisis))
            {
                if (!string.IsNullOrEmpty(ForeasApochorisis))
                {
                    sb.Append($" Νομού {NomosApochorisis}");
                }
                else
                {
                    sb.Append($" σε Νομό {NomosApochorisis}");
                }
            }

            sb.Append($" με Απόφαση {ApofasiArithmos}/{ImerominiaApofasis:dd/MM/yyyy}");

            return sb.ToString();
        }
    }
}
