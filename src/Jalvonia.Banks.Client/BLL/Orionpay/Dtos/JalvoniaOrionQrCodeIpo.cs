/*
 * Caller-side input holding a bank order id, app id and user id.
 */
namespace Jalvonia.Banks.Client.BLL.Orionpay;
public class JalvoniaOrionQrCodeIpo
{
    public string BankOrderId { get; set; }
    public string AppId { get; set; }
    public string UserId { get; set; }
}
