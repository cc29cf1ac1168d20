namespace Jalvonia.Banks.Client.BLL;
/// <summary>
/// 银行服务返回的订单
/// </summary>
public class BaseDto
{
    public string OrderId { get; set; }
    public decimal Amount { get; set; }
}

/// <summary>
/// 充值订单：PayUrl 为用户支付地址
/// </summary>
public class CommonPayDto : BaseDto
{
    public string PayUrl { get; set; }
}
