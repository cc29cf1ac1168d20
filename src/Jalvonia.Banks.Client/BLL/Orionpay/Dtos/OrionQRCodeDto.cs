/*
 * Extends BaseDto with two plain strings, brCode and qrCode, named lowercase.
 */
namespace Jalvonia.Banks.Client.BLL.Orionpay;
public class OrionQRCodeDto : BaseDto
{
    public string brCode { get; set; }
    public string qrCode { get; set; }
}
