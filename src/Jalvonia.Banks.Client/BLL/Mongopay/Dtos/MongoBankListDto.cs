/*
 * Carries a collection of bank entries together with a status string.
 */
namespace Jalvonia.Banks.Client.BLL.Mongopay;
public class MongoBankListDto
{
    public IEnumerable<MongoBankListItemDto> BankList { get; set; }
    public string Status { get; set; }
}
