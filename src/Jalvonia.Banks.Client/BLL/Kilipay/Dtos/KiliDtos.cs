/*
 * Empty Kilipay subclasses of the shared request and order types; only KiliCommonPayDto, through
 * CommonPayDto, carries PayUrl.
 */
namespace Jalvonia.Banks.Client.BLL.Kilipay;
public class JalvoniaKiliCommonPayIpo : JalvoniaCommonPayIpo { }
public class JalvoniaKiliProxyPayIpo : JalvoniaProxyPayIpo { }
internal class KiliCommonPayIpo : CommonPayIpo { }
internal class KiliProxyPayIpo : ProxyPayIpo { }
public class KiliCommonPayDto : CommonPayDto { }
public class KiliProxyPayDto : BaseDto { }
