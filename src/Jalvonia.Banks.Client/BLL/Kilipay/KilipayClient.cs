/*
 * Builds and sends deposit ("pay") and withdrawal ("cash") requests for four channels, identified
 * by the BankId strings "kilipay", "kilipay2", "kilipay3" and "kilipay4". Every method copies the
 * caller's input object into a wire request, fills a blank IP from the current ASP.NET request,
 * and passes the request to the base class's SetIpoData. It then posts the request as JSON to a
 * path that matches the channel and returns the base client's ApiResult unchanged. The pay methods
 * also log the serialized response. The cash methods apply extra card rules when the currency is
 * "MXN". The class has no state of its own; everything it shares comes from BaseClient, set up
 * through the constructor.
 */
using Newtonsoft.Json;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TinyFx;
using TinyFx.AspNet;
using TinyFx.Logging;
using Jalvonia.Banks.Client.BLL;
using Jalvonia.Banks.Client.BLL.Kilipay;

namespace Jalvonia.Banks.Client.BLL.Kilipay
{
    /// <summary>
    /// 线上支付
    /// </summary>
    public class KilipayClient : BaseClient
    {
        /// <summary>
        /// The clientName, which defaults to "jalvonia.banks", is only forwarded to BaseClient, so
        /// the base class decides which configured endpoint PostJson calls.
        /// </summary>
        public KilipayClient(string clientName = "jalvonia.banks") : base(clientName) { }

        /// <summary>
        /// Produces the result in three steps: map the input to a KiliCommonPayIpo for channel
        /// "kilipay", fill in any missing IPs, then post to api/bank/kilipay/pay. Nothing in this
        /// method throws on a failed call; it logs whatever PostJson returns and returns it.
        /// </summary>
        public async Task<ApiResult<KiliCommonPayDto>> KiliPay(JalvoniaKiliCommonPayIpo jalvoniaIpo)
        {
            // ClientIp and UserIp are both copied from the caller's UserIp, and the input's
            // ClientIp is never read. AppOrderId and RequestUUID start as null here. BankId is a
            // hard-coded literal, and it must stay in step with the path segment used in PostJson
            // below.
            var ipo = new KiliCommonPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "kilipay",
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
                  cpf_operator = jalvoniaIpo.cpf_operator

            };
            // A null, empty or whitespace-only UserIp, such as "  ", is replaced by the remote
            // address of the current HTTP request. This therefore needs an active ASP.NET request
            // context when the caller sends no IP.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            // ClientIp was copied from the same input UserIp, so this test is true exactly when
            // the previous one was. Both fields then end up holding the same remote address
            // string.
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // Runs after the IP fallbacks and before PostJson, so SetIpoData sees the final IP
            // values and anything it sets on the request is included in the posted body.
            SetIpoData(ipo);
            // The route "kilipay/pay" pairs with BankId "kilipay". The later channels follow the
            // same pattern, for example "kilipay2/pay2".
            var rsp = await PostJson<KiliCommonPayIpo, KiliCommonPayDto>(ipo, "api/bank/kilipay/pay");
            // PreserveReferencesHandling.Objects makes Json.NET write $id/$ref markers for objects
            // that occur more than once. As a result, repeated or circular references in the
            // result are written out once instead of failing serialization. The log is written
            // whether the call succeeded or not.
            LogUtil.Info($"rsp:{SerializerUtil.SerializeJsonNet(rsp, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects })}");
            return rsp;
        } 
        
        /// <summary>
        /// 取現
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        /// <exception cref="CustomException"></exception>
        public async Task<ApiResult<KiliProxyPayDto>> KiliCash(JalvoniaKiliProxyPayIpo jalvoniaIpo)
        {
            // CashAuditId is sent twice, as AppOrderId and as CashAuditId. ReceiveBonus is forced
            // to 0 whatever the input holds. Unlike the pay request, no ClientIp is set on this
            // object.
            var ipo = new KiliProxyPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "kilipay",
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

            // Only UserIp gets the remote-address fallback here. The cash request never sets a
            // ClientIp.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // The match is exact and case-sensitive: "mxn", or a null CurrencyId, goes to the
            // default branch, and the request is posted with the caller's data untouched.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // The name is checked before the number. If both are blank, the message names
                    // bankCardName, and the caller must fix both before the request gets through.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                    {
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    }
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                    {
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    }
                    //如果是墨西哥支付手机号和email固定值{Mobile=0123456789,Email=test@qq.com}
                    ipo.Mobile = "0123456789";
                    // These assignments run only after both card checks pass, and they replace any
                    // Mobile and Email the caller supplied. For every other currency the caller's
                    // values are sent unchanged.
                    ipo.Email = "test@qq.com";
                    break;
                default:
                    break;
            }

            // Called after the currency rules so that the overridden Mobile and Email are already
            // in place when SetIpoData and the post see the request.
            SetIpoData(ipo);
            // Unlike the pay methods, the cash response is returned without being logged.
            var rsp = await PostJson<KiliProxyPayIpo, KiliProxyPayDto>(ipo, "api/bank/kilipay/cash");
            return rsp;
        } 

        /// <summary>
        /// Same steps as KiliPay. Only BankId "kilipay2" and the route api/bank/kilipay2/pay2
        /// differ, so a change to the field mapping has to be repeated in every pay method.
        /// </summary>
        public async Task<ApiResult<KiliCommonPayDto>> KiliPay2(JalvoniaKiliCommonPayIpo jalvoniaIpo)
        {
            // As in KiliPay, both IP fields start from the caller's UserIp, and AppOrderId and
            // RequestUUID are null.
            var ipo = new KiliCommonPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "kilipay2",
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
                  cpf_operator = jalvoniaIpo.cpf_operator

            };
            // A blank UserIp falls back to the current request's remote address, the same as the
            // first channel.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            // This is true whenever the UserIp test above was, so ClientIp and UserIp end up
            // equal.
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // The order matters here too: IPs are final before SetIpoData, and SetIpoData runs
            // before the post.
            SetIpoData(ipo);
            var rsp = await PostJson<KiliCommonPayIpo, KiliCommonPayDto>(ipo, "api/bank/kilipay2/pay2");
            // The response is logged with reference-preserving serialization, the same as the
            // first pay method.
            LogUtil.Info($"rsp:{SerializerUtil.SerializeJsonNet(rsp, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects })}");
            return rsp;
        } 
        
        /// <summary>
        /// 取現
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        /// <exception cref="CustomException"></exception>
        public async Task<ApiResult<KiliProxyPayDto>> KiliCash2(JalvoniaKiliProxyPayIpo jalvoniaIpo)
        {
            // AppOrderId again mirrors CashAuditId, and ReceiveBonus is fixed at 0.
            var ipo = new KiliProxyPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "kilipay2",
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

            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // Only the exact string "MXN" triggers the card checks and the Mobile/Email overrides.
            // Any other value, including null, skips them.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                    {
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    }
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                    {
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    }
                    //如果是墨西哥支付手机号和email固定值{Mobile=0123456789,Email=test@qq.com}
                    ipo.Mobile = "0123456789";
                    // These assignments are reached only after both card fields are non-blank.
                    ipo.Email = "test@qq.com";
                    break;
                default:
                    break;
            }

            // SetIpoData runs on the request after the MXN overrides.
            SetIpoData(ipo);
            var rsp = await PostJson<KiliProxyPayIpo, KiliProxyPayDto>(ipo, "api/bank/kilipay2/cash2");
            return rsp;
        } 

        /// <summary>
        /// Deposit for channel "kilipay3", posted to api/bank/kilipay3/pay3. Apart from those two
        /// strings it matches KiliPay.
        /// </summary>
        public async Task<ApiResult<KiliCommonPayDto>> KiliPay3(JalvoniaKiliCommonPayIpo jalvoniaIpo)
        {
            // The caller's UserIp seeds both IP fields, and BankId is "kilipay3".
            var ipo = new KiliCommonPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "kilipay3",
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
                  cpf_operator = jalvoniaIpo.cpf_operator

            };
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            // This check matches the UserIp check above, so the two IPs stay equal.
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            SetIpoData(ipo);
            var rsp = await PostJson<KiliCommonPayIpo, KiliCommonPayDto>(ipo, "api/bank/kilipay3/pay3");
            // The response is logged before it is returned, whatever its outcome.
            LogUtil.Info($"rsp:{SerializerUtil.SerializeJsonNet(rsp, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects })}");
            return rsp;
        } 
        
        /// <summary>
        /// 取現
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        /// <exception cref="CustomException"></exception>
        public async Task<ApiResult<KiliProxyPayDto>> KiliCash3(JalvoniaKiliProxyPayIpo jalvoniaIpo)
        {
            var ipo = new KiliProxyPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "kilipay3",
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

            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // An exact "MXN" match requires both card fields. For example, bankCardName "Ana" with
            // a blank bankCardNo throws the bankCardNo message, and nothing is posted.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                    {
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    }
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                    {
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    }
                    //如果是墨西哥支付手机号和email固定值{Mobile=0123456789,Email=test@qq.com}
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
                default:
                    break;
            }

            SetIpoData(ipo);
            // The result comes back unlogged, the same as the other cash methods.
            var rsp = await PostJson<KiliProxyPayIpo, KiliProxyPayDto>(ipo, "api/bank/kilipay3/cash3");
            return rsp;
        } 

        /// <summary>
        /// Deposit for channel "kilipay4", posted to api/bank/kilipay4/pay4. It is otherwise
        /// identical to the other pay methods.
        /// </summary>
        public async Task<ApiResult<KiliCommonPayDto>> KiliPay4(JalvoniaKiliCommonPayIpo jalvoniaIpo)
        {
            var ipo = new KiliCommonPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "kilipay4",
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
                  cpf_operator = jalvoniaIpo.cpf_operator

            };
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            // This test is true whenever the UserIp fallback fired, leaving the same remote
            // address in both fields.
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            SetIpoData(ipo);
            var rsp = await PostJson<KiliCommonPayIpo, KiliCommonPayDto>(ipo, "api/bank/kilipay4/pay4");
            // The logging settings are the same as in the other pay methods.
            LogUtil.Info($"rsp:{SerializerUtil.SerializeJsonNet(rsp, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects })}");
            return rsp;
        } 
        
        /// <summary>
        /// 取現
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        /// <exception cref="CustomException"></exception>
        public async Task<ApiResult<KiliProxyPayDto>> KiliCash4(JalvoniaKiliProxyPayIpo jalvoniaIpo)
        {
            var ipo = new KiliProxyPayIpo()
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "kilipay4",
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

            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // Currencies other than "MXN" are posted with no extra validation.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                    {
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    }
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                    {
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    }
                    //如果是墨西哥支付手机号和email固定值{Mobile=0123456789,Email=test@qq.com}
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
                default:
                    break;
            }

            // SetIpoData is the last change to the request before it is posted to the
            // "kilipay4/cash4" route.
            SetIpoData(ipo);
            var rsp = await PostJson<KiliProxyPayIpo, KiliProxyPayDto>(ipo, "api/bank/kilipay4/cash4");
            return rsp;
        } 
        
    }
}
