/*
 * Entity storing one user's view settings as JSON text, typed by FrontEndViewSettingType and tied
 * to a FinanceUser through the required FinanceUserId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

public class FrontEnd_UserViewSettings
{
    [Key]
    public int Id { set; get; }
    public string ViewId { set; get; }
    public FrontEndViewSettingType ViewSettingType { set; get; }
    public string SettingsJson { set; get; }
    public int FinanceUserId { set; get; }
    [ForeignKey(nameof(FinanceUserId))]
    public FinanceUser FinanceUser { set; get; }
}
