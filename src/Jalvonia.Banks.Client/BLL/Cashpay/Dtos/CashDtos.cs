/*
 * Empty Cashpay subclasses of the shared types; the proxy-pay order builds on BaseDto, so it has
 * no PayUrl.
 */
namespace Jalvonia.Banks.Client.BLL.Cashpay;
public class JalvoniaCashCommonPayIpo : JalvoniaCommonPayIpo { }
public class JalvoniaCashProxyPayIpo : JalvoniaProxyPayIpo { }
internal class CashCommonPayIpo : CommonPayIpo { }
internal class CashProxyPayIpo : ProxyPayIpo { }
public class CashCommonPayDto : CommonPayDto { }
public class CashProxyPayDto : BaseDto { }
