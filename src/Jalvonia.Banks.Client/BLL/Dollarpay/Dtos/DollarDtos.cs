/*
 * Empty Dollarpay subclasses of the shared request and order types; the proxy-pay order derives
 * from BaseDto and has no PayUrl.
 */
namespace Jalvonia.Banks.Client.BLL.Dollarpay;
public class JalvoniaDollarCommonPayIpo : JalvoniaCommonPayIpo { }
public class JalvoniaDollarProxyPayIpo : JalvoniaProxyPayIpo { }
internal class DollarCommonPayIpo : CommonPayIpo { }
internal class DollarProxyPayIpo : ProxyPayIpo { }
public class DollarCommonPayDto : CommonPayDto { }
public class DollarProxyPayDto : BaseDto { }
