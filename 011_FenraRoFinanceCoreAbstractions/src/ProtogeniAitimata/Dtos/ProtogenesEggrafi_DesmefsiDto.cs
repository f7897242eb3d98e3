/*
 * One Desmefsi row: its Id, an optional AitisiId, a required EtosId and an optional KaId.
 */
namespace FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;

public class ProtogenesEggrafi_DesmefsiDto
{
    public int Id { get; set; }
    public int? AitisiId { get; set; }
    public int EtosId { get; set; }
    public long? KaId { get; set; }
}
