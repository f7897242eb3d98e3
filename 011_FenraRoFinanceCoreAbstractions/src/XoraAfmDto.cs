/*
 * Pairs an Onomasia with a Kodikos that validation requires to be exactly two characters long.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions;

public class XoraAfmDto
{
    public int Id { get; set; }
    [MinLength(2)]
    [MaxLength(2)]
    public string Kodikos { get; set; }
    public string Onomasia { get; set; }
}
