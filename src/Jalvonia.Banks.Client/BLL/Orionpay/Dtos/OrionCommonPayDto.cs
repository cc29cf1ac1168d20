/*
 * Extends BaseDto with an optional authorization code and creation-time string.
 */
namespace Jalvonia.Banks.Client.BLL.Orionpay;
public class OrionCommonPayDto : BaseDto
{
    public string? AuthorizationCode { get; set; }
    public string? CreateAt { get; set; }
}
