/*
 * BFPay subclasses of the shared request and order types; only the proxy-pay requests add a
 * BizEnum, which the common-pay types already inherit, and the proxy-pay order has no PayUrl.
 */
using Jalvonia.Banks.Client.BLL;

namespace Jalvonia.Banks.Client.Model.BFPay;
public class JalvoniaBFPayCommonPayIpo : JalvoniaCommonPayIpo { }
public class JalvoniaBFPayProxyPayIpo : JalvoniaProxyPayIpo
{
    public int BizEnum { get; set; }
}
internal class BFPayCommonPayIpo : CommonPayIpo { }
internal class BFPayProxyPayIpo : ProxyPayIpo
{
    public int BizEnum { get; set; }
}
public class BFPayCommonPayDto : CommonPayDto { }
public class BFPayProxyPayDto : BaseDto { }
