namespace Jalvonia.Banks.Client.BLL.Pandapay;
public class PandaBankListDto
{
    public IEnumerable< PandaBankListItemDto> BankList { get; set; }
    public string Status { get; set; }
}
