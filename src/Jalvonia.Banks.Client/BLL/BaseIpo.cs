/*
 * Defines the request shapes: BaseIpo with its recharge and withdrawal subclasses, plus the
 * standalone Jalvonia request types that callers fill in. The Jalvonia types inherit nothing from
 * BaseIpo and repeat the shared fields themselves. JalvoniaCommonPayIpo lacks AppOrderId, BankId,
 * RequestUUID and ClientIp. JalvoniaProxyPayIpo also lacks ChannelType, ReceiveBonus, ActivityIds
 * and IsAddBalance. The two withdrawal types spell the card, certificate and credit fields in
 * different case, as in BankCardNo against bankCardNo, so a mapping by exact name will not pair
 * them.
 */
namespace Jalvonia.Banks.Client.BLL;
/// <summary>
/// 发往银行服务的订单
/// </summary>
public class BaseIpo
{
    /// <summary>
    /// Stored as decimal so that amounts such as 100.50 keep their exact cents.
    /// </summary>
    public decimal Amount { get; set; }
    public string UserIp { get; set; }
    public string AppId { get; set; }
    public string AppOrderId { get; set; }
    public string BankId { get; set; }
    public string CurrencyId { get; set; }
    /// <summary>
    /// These int fields carry no range check here, and one that is never set reads as 0.
    /// </summary>
    public int ChannelType { get; set; }
    public string CountryId { get; set; }
    public string Meta { get; set; }
    public int ReceiveBonus { get; set; }
    public string ReqComment { get; set; }
    public string RequestUUID { get; set; }
    public string UserId { get; set; }
    public string ActivityIds { get; set; }
    public bool IsAddBalance { get; set; }
}

/// <summary>
/// 充值订单
/// </summary>
public class CommonPayIpo : BaseIpo
{
    /// <summary>
    /// ClientIp sits beside the inherited UserIp; the Jalvonia request carries only UserIp, so
    /// ClientIp stays null unless it is set separately.
    /// </summary>
    public string ClientIp { get; set; }
    public int BizEnum { get; set; }
    public string Name { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public string cpf_name { get; set; }
    public string cpf_operator { get; set; }
}

/// <summary>
/// 提现订单
/// </summary>
public class ProxyPayIpo : BaseIpo
{
    public string CashAuditId { get; set; }
    public int WithdrawType { get; set; }
    public string bankCardName { get; set; }
    public string bankCardNo { get; set; }
    public string bankCardType { get; set; }
    public string bankCode { get; set; }
    public string certId { get; set; }
    public string certType { get; set; }
    public string creditCvv { get; set; }
    public string creditValid { get; set; }
    public string Mobile { get; set; }
    public string Email { get; set; }
    public decimal CashRate { get; set; }
}

/// <summary>
/// 平台的充值请求
/// </summary>
public class JalvoniaCommonPayIpo
{
    public decimal Amount { get; set; }
    public string UserIp { get; set; }
    public string AppId { get; set; }
    public int BizEnum { get; set; }
    public string CurrencyId { get; set; }
    public int ChannelType { get; set; }
    public string CountryId { get; set; }
    public string Meta { get; set; }
    public int ReceiveBonus { get; set; }
    public string ReqComment { get; set; }
    public string UserId { get; set; }
    public string ActivityIds { get; set; }
    public bool IsAddBalance { get; set; }
    public string Name { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public string cpf_name { get; set; }
    public string cpf_operator { get; set; }
}

/// <summary>
/// 平台的提现请求
/// </summary>
public class JalvoniaProxyPayIpo
{
    /// <summary>
    /// Unlike JalvoniaCommonPayIpo, this request has no BizEnum; the BFPay subclass adds one.
    /// </summary>
    public decimal Amount { get; set; }
    public string AppId { get; set; }
    public string CashAuditId { get; set; }
    public string BankCardName { get; set; }
    public string BankCardNo { get; set; }
    public string BankCardType { get; set; }
    public string BankCode { get; set; }
    public int WithdrawType { get; set; }
    public string CertId { get; set; }
    public string CertType { get; set; }
    public string CreditCvv { get; set; }
    public string CreditValid { get; set; }
    public string CurrencyId { get; set; }
    public string CountryId { get; set; }
    public string Meta { get; set; }
    public string ReqComment { get; set; }
    public string UserId { get; set; }
    public string UserIp { get; set; }
    public string Mobile { get; set; }
    public string Email { get; set; }
    public decimal CashRate { get; set; }
}
