/*
 * Empty Atupay subclasses of the shared request and order types; the proxy-pay order derives from
 * BaseDto, so it has no PayUrl.
 */
using Jalvonia.Banks.Client.BLL;

namespace Jalvonia.Banks.Client.Model;
public class JalvoniaAtuCommonPayIpo : JalvoniaCommonPayIpo { }
public class JalvoniaAtuProxyPayIpo : JalvoniaProxyPayIpo { }
internal class AtuCommonPayIpo : CommonPayIpo { }
internal class AtuProxyPayIpo : ProxyPayIpo { }
public class AtuCommonPayDto : CommonPayDto { }
public class AtuProxyPayDto : BaseDto { }
