/*
 * Maps the caller's Betcatpay deposit and withdrawal requests onto the bank service's request
 * types and posts them as JSON through the inherited PostJson, in three parallel variants. The
 * variants differ only in the fixed BankId ("betcatpay", "betcatpay2", "betcatpay3") and the
 * endpoint path; field mapping, IP fallback and checks are otherwise the same. Each method builds
 * a new request object, fills blank IPs from AspNetUtil.GetRemoteIpString(), runs any currency
 * checks, calls the inherited SetIpoData and then posts. Deposits log the response and withdrawals
 * do not. Withdrawals in MXN are validated before anything is sent.
 */
using TinyFx;
using TinyFx.AspNet;
using TinyFx.Logging;
using Jalvonia.Banks.Client.Model;

namespace Jalvonia.Banks.Client.BLL.Betcatpay;
public class BetcatpayClient : BaseClient {
    public BetcatpayClient(string clientName = "jalvonia.banks") : base(clientName) { }

    /// <summary>
    /// Deposit through the "betcatpay" bank. AppOrderId and RequestUUID go out as null, and
    /// ClientIp is seeded from the caller's UserIp so the two IP fields start equal.
    /// </summary>
    public async Task<ApiResult<BetcatCommonPayDto>> BetcatPay(JalvoniaBetcatCommonPayIpo jalvoniaIpo) {
        var ipo = new BetcatCommonPayIpo {
            Amount = jalvoniaIpo.Amount,
            ClientIp = jalvoniaIpo.UserIp,
            UserIp = jalvoniaIpo.UserIp,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = null,
            BankId = "betcatpay",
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
            Email = jalvoniaIpo.Email,
            cpf_name = jalvoniaIpo.cpf_name,
            cpf_operator = jalvoniaIpo.cpf_operator,
        };
        // Whitespace-only values count as blank, and UserIp and ClientIp each make their own
        // GetRemoteIpString() call. A request with no caller IP therefore ends with both fields
        // filled.
        if(string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        if(string.IsNullOrWhiteSpace(ipo.ClientIp))
            ipo.ClientIp = AspNetUtil.GetRemoteIpString();
        SetIpoData(ipo);
        var ret = await PostJson<BetcatCommonPayIpo, BetcatCommonPayDto>(ipo, "api/bank/betcatpay/pay");
        // This runs only after PostJson returns. PreserveReferencesHandling.Objects has Json.NET
        // emit $id/$ref markers for objects reached more than once rather than repeating them.
        LogUtil.Info("rsp:" + SerializerUtil.SerializeJsonNet(ret, new Newtonsoft.Json.JsonSerializerSettings() { PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.Objects }));
        return ret;
    }

    /// <summary>
    /// Withdrawal: CashAuditId is sent both as CashAuditId and as AppOrderId, and ReceiveBonus is
    /// always 0. Card fields, including creditCvv and creditValid, are copied as given.
    /// </summary>
    public async Task<ApiResult<BetcatProxyPayDto>> BetcatCash(JalvoniaBetcatProxyPayIpo jalvoniaIpo) {
        var ipo = new BetcatProxyPayIpo {
            Amount = jalvoniaIpo.Amount,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = jalvoniaIpo.CashAuditId,
            bankCardName = jalvoniaIpo.BankCardName,
            bankCardNo = jalvoniaIpo.BankCardNo,
            bankCardType = jalvoniaIpo.BankCardType,
            bankCode = jalvoniaIpo.BankCode,
            BankId = "betcatpay",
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
            RequestUUID = null,
            UserId = jalvoniaIpo.UserId,
            UserIp = jalvoniaIpo.UserIp,
            Mobile = jalvoniaIpo.Mobile,
            Email = jalvoniaIpo.Email,
            CashRate = jalvoniaIpo.CashRate
        };
        // Only UserIp is filled here, because the withdrawal request has no ClientIp.
        if(string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        // Only the exact, case-sensitive "MXN" triggers checks. Any other CurrencyId, including
        // null, matches no case and passes through unchanged.
        switch(ipo.CurrencyId) {
            case "MXN":
                // A blank card name or number throws CustomException before SetIpoData or the
                // POST, so no request is sent. The name is checked first.
                if(string.IsNullOrWhiteSpace(ipo.bankCardName))
                    throw new CustomException("墨西哥支付bankCardName不能为空！");
                if(string.IsNullOrWhiteSpace(ipo.bankCardNo))
                    throw new CustomException("墨西哥支付bankCardNo不能为空！");
                // For MXN the caller's Mobile and Email are overwritten with these fixed literals,
                // whatever was passed in.
                ipo.Mobile = "0123456789";
                ipo.Email = "test@qq.com";
                break;
        }
        SetIpoData(ipo);
        var ret = await PostJson<BetcatProxyPayIpo, BetcatProxyPayDto>(ipo, "api/bank/betcatpay/cash");
        return ret;
    }

    /// <summary>
    /// Same mapping as BetcatPay, but with BankId "betcatpay2" and the pay2 endpoint. The three
    /// deposit methods share no code, so an edit to one is not seen by the others.
    /// </summary>
    public async Task<ApiResult<BetcatCommonPayDto>> BetcatPay2(JalvoniaBetcatCommonPayIpo jalvoniaIpo) {
        var ipo = new BetcatCommonPayIpo {
            Amount = jalvoniaIpo.Amount,
            ClientIp = jalvoniaIpo.UserIp,
            UserIp = jalvoniaIpo.UserIp,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = null,
            BankId = "betcatpay2",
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
            Email = jalvoniaIpo.Email,
            cpf_name = jalvoniaIpo.cpf_name,
            cpf_operator = jalvoniaIpo.cpf_operator,
        };
        if(string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        if(string.IsNullOrWhiteSpace(ipo.ClientIp))
            ipo.ClientIp = AspNetUtil.GetRemoteIpString();
        SetIpoData(ipo);
        // The path differs from BetcatPay's, and the request body also carries BankId
        // "betcatpay2".
        var ret = await PostJson<BetcatCommonPayIpo, BetcatCommonPayDto>(ipo, "api/bank/betcatpay2/pay2");
        LogUtil.Info("rsp:" + SerializerUtil.SerializeJsonNet(ret, new Newtonsoft.Json.JsonSerializerSettings() { PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.Objects }));
        return ret;
    }

    /// <summary>
    /// Same as BetcatCash, including the MXN checks and overwrites, but with BankId "betcatpay2"
    /// and the cash2 endpoint.
    /// </summary>
    public async Task<ApiResult<BetcatProxyPayDto>> BetcatCash2(JalvoniaBetcatProxyPayIpo jalvoniaIpo) {
        var ipo = new BetcatProxyPayIpo {
            Amount = jalvoniaIpo.Amount,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = jalvoniaIpo.CashAuditId,
            bankCardName = jalvoniaIpo.BankCardName,
            bankCardNo = jalvoniaIpo.BankCardNo,
            bankCardType = jalvoniaIpo.BankCardType,
            bankCode = jalvoniaIpo.BankCode,
            BankId = "betcatpay2",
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
            RequestUUID = null,
            UserId = jalvoniaIpo.UserId,
            UserIp = jalvoniaIpo.UserIp,
            Mobile = jalvoniaIpo.Mobile,
            Email = jalvoniaIpo.Email,
            CashRate = jalvoniaIpo.CashRate
        };
        if(string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        // The MXN rule is repeated in each withdrawal variant, so changing it here leaves the
        // other two as they were.
        switch(ipo.CurrencyId) {
            case "MXN":
                if(string.IsNullOrWhiteSpace(ipo.bankCardName))
                    throw new CustomException("墨西哥支付bankCardName不能为空！");
                if(string.IsNullOrWhiteSpace(ipo.bankCardNo))
                    throw new CustomException("墨西哥支付bankCardNo不能为空！");
                ipo.Mobile = "0123456789";
                ipo.Email = "test@qq.com";
                break;
        }
        SetIpoData(ipo);
        var ret = await PostJson<BetcatProxyPayIpo, BetcatProxyPayDto>(ipo, "api/bank/betcatpay2/cash2");
        return ret;
    }

    /// <summary>
    /// Third deposit variant with BankId "betcatpay3"; otherwise it matches BetcatPay field for
    /// field.
    /// </summary>
    public async Task<ApiResult<BetcatCommonPayDto>> BetcatPay3(JalvoniaBetcatCommonPayIpo jalvoniaIpo) {
        var ipo = new BetcatCommonPayIpo {
            Amount = jalvoniaIpo.Amount,
            ClientIp = jalvoniaIpo.UserIp,
            UserIp = jalvoniaIpo.UserIp,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = null,
            BankId = "betcatpay3",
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
            Email = jalvoniaIpo.Email,
            cpf_name = jalvoniaIpo.cpf_name,
            cpf_operator = jalvoniaIpo.cpf_operator,
        };
        if(string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        if(string.IsNullOrWhiteSpace(ipo.ClientIp))
            ipo.ClientIp = AspNetUtil.GetRemoteIpString();
        SetIpoData(ipo);
        var ret = await PostJson<BetcatCommonPayIpo, BetcatCommonPayDto>(ipo, "api/bank/betcatpay3/pay3");
        LogUtil.Info("rsp:" + SerializerUtil.SerializeJsonNet(ret, new Newtonsoft.Json.JsonSerializerSettings() { PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.Objects }));
        return ret;
    }

    /// <summary>
    /// Third withdrawal variant with BankId "betcatpay3" and the cash3 endpoint. Its mapping and
    /// MXN handling match BetcatCash.
    /// </summary>
    public async Task<ApiResult<BetcatProxyPayDto>> BetcatCash3(JalvoniaBetcatProxyPayIpo jalvoniaIpo) {
        var ipo = new BetcatProxyPayIpo {
            Amount = jalvoniaIpo.Amount,
            AppId = jalvoniaIpo.AppId,
            AppOrderId = jalvoniaIpo.CashAuditId,
            bankCardName = jalvoniaIpo.BankCardName,
            bankCardNo = jalvoniaIpo.BankCardNo,
            bankCardType = jalvoniaIpo.BankCardType,
            bankCode = jalvoniaIpo.BankCode,
            BankId = "betcatpay3",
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
            RequestUUID = null,
            UserId = jalvoniaIpo.UserId,
            UserIp = jalvoniaIpo.UserIp,
            Mobile = jalvoniaIpo.Mobile,
            Email = jalvoniaIpo.Email,
            CashRate = jalvoniaIpo.CashRate
        };
        if(string.IsNullOrWhiteSpace(ipo.UserIp))
            ipo.UserIp = AspNetUtil.GetRemoteIpString();
        // Example: CurrencyId "MXN" with a set bankCardName and bankCardNo "  " passes the name
        // check, then throws on the card number.
        switch(ipo.CurrencyId) {
            case "MXN":
                if(string.IsNullOrWhiteSpace(ipo.bankCardName))
                    throw new CustomException("墨西哥支付bankCardName不能为空！");
                if(string.IsNullOrWhiteSpace(ipo.bankCardNo))
                    throw new CustomException("墨西哥支付bankCardNo不能为空！");
                ipo.Mobile = "0123456789";
                ipo.Email = "test@qq.com";
                break;
        }
        // SetIpoData runs after the MXN overwrites, so it sees the final Mobile and Email.
        SetIpoData(ipo);
        var ret = await PostJson<BetcatProxyPayIpo, BetcatProxyPayDto>(ipo, "api/bank/betcatpay3/cash3");
        return ret;
    }
}
