/*
 * Holds three string identifiers: user, app and country.
 */
namespace Jalvonia.Banks.Client.BLL.BFPay;
public class JalvoniaBFPayBankListIpo {
    public string UserId { get; set; }
    public string AppId { get; set; }
    public string CountryId { get; set; }
}
