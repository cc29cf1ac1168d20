/*
 * Quanqiupay request and result types that inherit the shared ones and add no members of their
 * own.
 */
namespace Jalvonia.Banks.Client.BLL.Quanqiupay;
public class JalvoniaQuanqiuCommonPayIpo : JalvoniaCommonPayIpo { }
public class JalvoniaQuanqiuProxyPayIpo : JalvoniaProxyPayIpo { }
internal class QuanqiuCommonPayIpo : CommonPayIpo { }
internal class QuanqiuProxyPayIpo : ProxyPayIpo { }
public class QuanqiuCommonPayDto : CommonPayDto { }
public class QuanqiuProxyPayDto : BaseDto { }
