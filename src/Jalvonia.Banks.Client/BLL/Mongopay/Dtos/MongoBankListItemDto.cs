/*
 * One bank entry, pairing a code string with its display name.
 */
namespace Jalvonia.Banks.Client.BLL.Mongopay;
public class MongoBankListItemDto
{
    public string BankCode { get; set; }
    public string BankName { get;set; }
}
