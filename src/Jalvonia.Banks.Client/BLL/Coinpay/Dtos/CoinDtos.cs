/*
 * Only recharge types for Coinpay: a request and an order that carries PayUrl.
 */
namespace Jalvonia.Banks.Client.BLL.Coinpay;
public class JalvoniaCoinCommonPayIpo : JalvoniaCommonPayIpo { }
public class CoinCommonPayDto : CommonPayDto { }
