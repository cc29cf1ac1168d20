/*
 * Empty Betcat subclasses of the shared request and order types; none adds a member, and the
 * proxy-pay order, built on BaseDto, has no PayUrl.
 */
using Jalvonia.Banks.Client.BLL;

namespace Jalvonia.Banks.Client.Model;
public class JalvoniaBetcatCommonPayIpo : JalvoniaCommonPayIpo { }
public class JalvoniaBetcatProxyPayIpo : JalvoniaProxyPayIpo { }
internal class BetcatCommonPayIpo : CommonPayIpo { }
internal class BetcatProxyPayIpo : ProxyPayIpo { }
public class BetcatCommonPayDto : CommonPayDto { }
public class BetcatProxyPayDto : BaseDto { }
