/*
 * Holds BFPay.BankCodeModel entries as a bank list, plus a status string.
 */
namespace Jalvonia.Banks.Client.BLL.Pandapay;
public class PandaBankListDto
{
    public IEnumerable< BFPay.BankCodeModel> BankList { get; set; }
    public string Status { get; set; }
}
