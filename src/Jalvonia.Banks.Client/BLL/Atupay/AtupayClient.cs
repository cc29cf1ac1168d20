/*
 * Translates the caller's Atupay deposit and withdrawal requests into the bank service's request
 * types and posts them as JSON through the inherited PostJson. Each method copies the caller's
 * fields into a new request object and fixes BankId to "atupay". It then fills blank IP fields
 * from AspNetUtil.GetRemoteIpString() and runs the inherited SetIpoData on the finished object
 * before posting. Only the deposit path logs the response.
 */
using TinyFx;
using TinyFx.AspNet;
using TinyFx.Logging;
using Jalvonia.Banks.Client.Model;

namespace Jalvonia.Banks.Client.BLL.Atupay;
public class AtupayClient : BaseClient {
    public AtupayClient (string clientName = "jalvonia.banks") : base(clientName) { }

    public async Task<ApiResult<AtuCommonPayDto>> AtuPay (JalvoniaAtuCommonPayIpo jalvoniaIpo) {
        // AppOrderId and RequestUUID go out as null, and ClientIp is seeded from the caller's
        // UserIp, so the two IP fields start out equal.
        var ipo = new AtuCommonPayIpo {
            Amount = jalvoniaIpo.Amount,
            ClientIp = jalvoniaIpo.UserIp,
            UserIp = jalvoniaIpo.UserIp,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = null,
            BankId = "atupay",
            BizEnum = jalvoniaIpo.BizEnum,
            CurrencyId = jalvoniaIpo.CurrencyId,
            ChannelType = jalvoniaIpo.ChannelType,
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
            Email = jalvoniaIpo.Email,
            cpf_name = jalvoniaIpo.cpf_name,
            cpf_operator = jalvoniaIpo.cpf_operator,
        };
        // Whitespace-only values count as blank, and UserIp and ClientIp each make their own
        // GetRemoteIpString() call. A request with no caller IP therefore ends with both fields
        // filled.
        if (string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            ipo.ClientIp = AspNetUtil.GetRemoteIpString();
        SetIpoData(ipo);
        var ret = await PostJson<AtuCommonPayIpo, AtuCommonPayDto>(ipo, "api/bank/atupay/pay");
        // This runs only once PostJson returns. PreserveReferencesHandling.Objects has Json.NET
        // write $id/$ref markers for objects reached more than once instead of serializing them
        // again.
        LogUtil.Info("rsp:" + SerializerUtil.SerializeJsonNet(ret, new Newtonsoft.Json.JsonSerializerSettings() { PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.Objects }));
        return ret;
    }

    public async Task<ApiResult<AtuProxyPayDto>> AtuCash (JalvoniaAtuProxyPayIpo jalvoniaIpo) {
        // The withdrawal sends CashAuditId both as CashAuditId and as AppOrderId, and always sends
        // ReceiveBonus as 0. This request has no ClientIp, so only UserIp needs the fallback.
        var ipo = new AtuProxyPayIpo {
            Amount = jalvoniaIpo.Amount,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = jalvoniaIpo.CashAuditId,
            bankCardName = jalvoniaIpo.BankCardName,
            bankCardNo = jalvoniaIpo.BankCardNo,
            bankCode = jalvoniaIpo.BankCode,
            BankId = "atupay",
            CashAuditId = jalvoniaIpo.CashAuditId,
            WithdrawType = jalvoniaIpo.WithdrawType,
            certId = jalvoniaIpo.CertId,
            certType = jalvoniaIpo.CertType,
            CurrencyId = jalvoniaIpo.CurrencyId,
            CountryId = jalvoniaIpo.CountryId,
            Meta = jalvoniaIpo.Meta,
            ReceiveBonus = 0,
            ReqComment = jalvoniaIpo.ReqComment,
            RequestUUID = null,
            UserId = jalvoniaIpo.UserId,
            UserIp = jalvoniaIpo.UserIp,
            Mobile = jalvoniaIpo.Mobile,
            Email = jalvoniaIpo.Email,
            CashRate = jalvoniaIpo.CashRate
        };
        if (string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        SetIpoData(ipo);
        var ret = await PostJson<AtuProxyPayIpo, AtuProxyPayDto>(ipo, "api/bank/atupay/cash");
        return ret;
    }

}
