using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class ErgazomenosBaseDto : EntityDto<int>
{
    public string Kodikos { get; set; }
    public string Eponimo { get; set; }
    public string Onoma { get; set; }
    
    public string GetErgazomenosDescription()
    {
        return string.IsNullOrWhiteSpace(Kodikos) ? $"{Eponimo} {Onoma}" : $"{Eponimo} {Onoma} ({Kodikos})";
    }
}
