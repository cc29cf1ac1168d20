/*
 * Extends BaseDto with one optional bar code string.
 */
namespace Jalvonia.Banks.Client.BLL.Pandapay;
public class PandapayDto : BaseDto
{
    public string? BarCode { get; set; }
}
