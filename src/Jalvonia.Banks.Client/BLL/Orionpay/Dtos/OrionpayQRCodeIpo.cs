/*
 * Internal request type that adds a bank order id to the BaseIpo fields.
 */
namespace Jalvonia.Banks.Client.BLL.Orionpay;
internal class OrionpayQRCodeIpo : BaseIpo
{
    public string BankOrderId { get; set; }
}
