/*
 * Builds deposit and withdrawal requests for the quanqiupay bank and sends them through the
 * BaseClient helpers. Each public method copies the caller's Jalvonia input into a bank request.
 * It fills a missing user IP from the current request, calls SetIpoData and then PostJson, and
 * returns the ApiResult unchanged. The pay methods also log the response, and the cash methods
 * first check the card fields for MXN. The second pair repeats the first with BankId quanqiupay2
 * and the quanqiupay2 endpoints, so the two pairs must be edited together to stay alike.
 */
using System.Security.Cryptography;
using TinyFx;
using TinyFx.AspNet;
using TinyFx.Logging;

namespace Jalvonia.Banks.Client.BLL.Quanqiupay;
/// <summary>
/// 全球支付Client
/// </summary>
public class QuanqiupayClient : BaseClient
{
    /// <summary>
    /// clientName is handed to BaseClient as is; when the caller gives none, jalvonia.banks is
    /// used.
    /// </summary>
    public QuanqiupayClient(string clientName = "jalvonia.banks") : base(clientName)
    {
    }

    /// <summary>  
    /// 创建全球支付订单  
    /// </summary>  
    /// <param name="jalvoniaIpo"></param>  
    /// <returns></returns>  
    public async Task<ApiResult<QuanqiuCommonPayDto>> QuanqiuPay(JalvoniaQuanqiuCommonPayIpo jalvoniaIpo)
    {
        // AppOrderId and RequestUUID are left null here. ClientIp and UserIp both start from the
        // caller's UserIp.
        var ipo = new QuanqiuCommonPayIpo
        {
            Amount = jalvoniaIpo.Amount,
            ClientIp = jalvoniaIpo.UserIp,
            UserIp = jalvoniaIpo.UserIp,
            AppId = jalvoniaIpo.AppId,

            AppOrderId = null,
            BankId = "quanqiupay",
            BizEnum = jalvoniaIpo.BizEnum,
            CurrencyId = jalvoniaIpo.CurrencyId,
            CountryId = jalvoniaIpo.CountryId,
            Meta = jalvoniaIpo.Meta,
            ReceiveBonus = jalvoniaIpo.ReceiveBonus,
            ReqComment = jalvoniaIpo.ReqComment,
            RequestUUID = null,
            UserId = jalvoniaIpo.UserId,
            ActivityIds = jalvoniaIpo.ActivityIds,
            IsAddBalance = jalvoniaIpo.IsAddBalance,

            Name = jalvoniaIpo.Name,
            Phone = jalvoniaIpo.Phone,
            Email=jalvoniaIpo.Email,
            cpf_name=jalvoniaIpo.cpf_name,
            cpf_operator=jalvoniaIpo.cpf_operator
        };
        // A whitespace-only value counts as missing, so " " is also replaced by the remote IP from
        // AspNetUtil. Both fields were copied from one value, so either both get the fallback or
        // neither does.
        if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
        if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();
        // Called after the IP fallbacks, so it sees the final request values.
        SetIpoData(ipo);

        var dto = await PostJson<QuanqiuCommonPayIpo, QuanqiuCommonPayDto>(ipo, "api/bank/quanqiupay/pay");
        // PreserveReferencesHandling.Objects writes $id/$ref markers. An object reached twice in
        // the result is logged once, and a reference loop does not recurse without end.
        LogUtil.Info($"rsp:{SerializerUtil.SerializeJsonNet(dto, new Newtonsoft.Json.JsonSerializerSettings() { PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.Objects })}");
        return dto;
    }

    /// <summary>  
    /// 创建全球提现订单  
    /// </summary>  
    /// <param name="jalvoniaIpo"></param>  
    /// <returns></returns>  
    public async Task<ApiResult<QuanqiuProxyPayDto>> QuanqiuCash(JalvoniaQuanqiuProxyPayIpo jalvoniaIpo)
    {
        // The cash audit id doubles as AppOrderId, and ReceiveBonus is fixed at 0 for withdrawals.
        // Unlike the pay path, ClientIp is not set here.
        var ipo = new QuanqiuProxyPayIpo
        {
            Amount = jalvoniaIpo.Amount,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = jalvoniaIpo.CashAuditId,
            bankCardName = jalvoniaIpo.BankCardName,
            bankCardNo = jalvoniaIpo.BankCardNo,
            bankCardType = jalvoniaIpo.BankCardType,
            bankCode = jalvoniaIpo.BankCode,
            BankId = "quanqiupay",
            CashAuditId = jalvoniaIpo.CashAuditId,
            WithdrawType = jalvoniaIpo.WithdrawType,
            certId = jalvoniaIpo.CertId,
            certType = jalvoniaIpo.CertType,
            creditCvv = jalvoniaIpo.CreditCvv,
            creditValid = jalvoniaIpo.CreditValid,
            CurrencyId = jalvoniaIpo.CurrencyId,
            CountryId = jalvoniaIpo.CountryId,
            Meta = jalvoniaIpo.Meta,
            ReceiveBonus = 0,
            ReqComment = jalvoniaIpo.ReqComment,
            RequestUUID =null,
            UserId = jalvoniaIpo.UserId,
            UserIp=jalvoniaIpo.UserIp,
            Mobile = jalvoniaIpo.Mobile,
            Email=jalvoniaIpo.Email,
            CashRate=jalvoniaIpo.CashRate
        };
        // In the cash path only UserIp gets the remote-IP fallback.
        if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
        // Only MXN has checks. Any other CurrencyId, including null, matches no case and is posted
        // as given.
        switch(ipo.CurrencyId)
        {
            case "MXN":
                // The name is checked before the number, so a request missing both reports the
                // name. The throw happens before SetIpoData or any post.
                if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                // For MXN, the caller's Mobile and Email are overwritten with these fixed values
                // whatever was sent.
                ipo.Mobile = "0123456789";
                ipo.Email = "test@qq.com";
                break;
        }
        SetIpoData(ipo);

        // The response is returned without logging, unlike in QuanqiuPay.
        var dto = await PostJson<QuanqiuProxyPayIpo, QuanqiuProxyPayDto>(ipo, "api/bank/quanqiupay/cash");
        return dto;
    }

    /// <summary>  
    /// 创建全球支付订单（通道2）  
    /// </summary>  
    /// <param name="jalvoniaIpo"></param>  
    /// <returns></returns>  
    public async Task<ApiResult<QuanqiuCommonPayDto>> QuanqiuPay2(JalvoniaQuanqiuCommonPayIpo jalvoniaIpo)
    {
        // Same mapping as QuanqiuPay except that BankId is quanqiupay2.
        var ipo = new QuanqiuCommonPayIpo
        {
            Amount = jalvoniaIpo.Amount,
            ClientIp = jalvoniaIpo.UserIp,
            UserIp = jalvoniaIpo.UserIp,
            AppId = jalvoniaIpo.AppId,

            AppOrderId = null,
            BankId = "quanqiupay2",
            BizEnum = jalvoniaIpo.BizEnum,
            CurrencyId = jalvoniaIpo.CurrencyId,
            CountryId = jalvoniaIpo.CountryId,
            Meta = jalvoniaIpo.Meta,
            ReceiveBonus = jalvoniaIpo.ReceiveBonus,
            ReqComment = jalvoniaIpo.ReqComment,
            RequestUUID = null,
            UserId = jalvoniaIpo.UserId,
            ActivityIds = jalvoniaIpo.ActivityIds,
            IsAddBalance = jalvoniaIpo.IsAddBalance,

            Name = jalvoniaIpo.Name,
            Phone = jalvoniaIpo.Phone,
            Email=jalvoniaIpo.Email,
            cpf_name=jalvoniaIpo.cpf_name,
            cpf_operator=jalvoniaIpo.cpf_operator
        };
        if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
        if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();
        SetIpoData(ipo);

        // Posts to the channel 2 pay endpoint and logs the response the same way as QuanqiuPay.
        var dto = await PostJson<QuanqiuCommonPayIpo, QuanqiuCommonPayDto>(ipo, "api/bank/quanqiupay2/pay2");
        LogUtil.Info($"rsp:{SerializerUtil.SerializeJsonNet(dto, new Newtonsoft.Json.JsonSerializerSettings() { PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.Objects })}");
        return dto;
    }

    /// <summary>  
    /// 创建全球提现订单（通道2）  
    /// </summary>  
    /// <param name="jalvoniaIpo"></param>  
    /// <returns></returns>  
    public async Task<ApiResult<QuanqiuProxyPayDto>> QuanqiuCash2(JalvoniaQuanqiuProxyPayIpo jalvoniaIpo)
    {
        // Same mapping as QuanqiuCash except that BankId is quanqiupay2.
        var ipo = new QuanqiuProxyPayIpo
        {
            Amount = jalvoniaIpo.Amount,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = jalvoniaIpo.CashAuditId,
            bankCardName = jalvoniaIpo.BankCardName,
            bankCardNo = jalvoniaIpo.BankCardNo,
            bankCardType = jalvoniaIpo.BankCardType,
            bankCode = jalvoniaIpo.BankCode,
            BankId = "quanqiupay2",
            CashAuditId = jalvoniaIpo.CashAuditId,
            WithdrawType = jalvoniaIpo.WithdrawType,
            certId = jalvoniaIpo.CertId,
            certType = jalvoniaIpo.CertType,
            creditCvv = jalvoniaIpo.CreditCvv,
            creditValid = jalvoniaIpo.CreditValid,
            CurrencyId = jalvoniaIpo.CurrencyId,
            CountryId = jalvoniaIpo.CountryId,
            Meta = jalvoniaIpo.Meta,
            ReceiveBonus = 0,
            ReqComment = jalvoniaIpo.ReqComment,
            RequestUUID =null,
            UserId = jalvoniaIpo.UserId,
            UserIp=jalvoniaIpo.UserIp,
            Mobile = jalvoniaIpo.Mobile,
            Email=jalvoniaIpo.Email,
            CashRate=jalvoniaIpo.CashRate
        };
        if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
        // Same MXN rules as QuanqiuCash; the two switches should stay matching.
        switch(ipo.CurrencyId)
        {
            case "MXN":
                if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                ipo.Mobile = "0123456789";
                ipo.Email = "test@qq.com";
                break;
        }
        SetIpoData(ipo);

        // Posts to the channel 2 cash endpoint and returns the result without logging.
        var dto = await PostJson<QuanqiuProxyPayIpo, QuanqiuProxyPayDto>(ipo, "api/bank/quanqiupay2/cash2");
        return dto;
    }
}
