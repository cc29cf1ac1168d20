/*
 * Maps caller-side deposit and withdrawal requests onto the bank service's request types and posts
 * them, in six parallel variants that differ only in the BankId constant and the route. Each pay
 * method copies a JalvoniaCashCommonPayIpo into a CashCommonPayIpo, fills blank user and client
 * IPs from AspNetUtil.GetRemoteIpString, calls the inherited SetIpoData, posts with PostJson and
 * logs the serialized response. Each cash method copies a JalvoniaCashProxyPayIpo into a
 * CashProxyPayIpo and fills a blank user IP. For currency MXN it also requires a card name and
 * number and replaces Mobile and Email with fixed values, then runs the same
 * SetIpoData-then-PostJson sequence. The class declares no fields, and each call builds its own
 * request object.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TinyFx;
using TinyFx.AspNet;
using TinyFx.Logging;

namespace Jalvonia.Banks.Client.BLL.Cashpay
{
    /// <summary>
    /// Every public method follows the same steps: build the request, default the IP, call
    /// SetIpoData, then PostJson. In each pair the BankId matches the route segment; for example
    /// cashpay3 goes with api/bank/cashpay3/pay3 and api/bank/cashpay3/cash3.
    /// </summary>
    public class CashpayClient : BaseClient
    {
        /// <summary>
        /// clientName defaults to "jalvonia.banks" and is passed unchanged to the BaseClient
        /// constructor. All twelve methods then post through whatever the base set up for that
        /// name.
        /// </summary>
        public CashpayClient(string clientName = "jalvonia.banks") : base(clientName) { }

        /// <summary>
        /// Deposit request for BankId "cashpay". The result is whatever PostJson returns; this
        /// method neither inspects nor alters it. Because the method is async, any exception from
        /// PostJson or the logging surfaces when the caller awaits the Task.
        /// </summary>
        public async Task<ApiResult<CashCommonPayDto>> CashPay(JalvoniaCashCommonPayIpo jalvoniaIpo)
        {
            // ClientIp is filled from the caller's UserIp, not from a separate client address, so
            // the two fields start out equal. AppOrderId and RequestUUID are always sent as null
            // on this path. ReceiveBonus, ActivityIds and IsAddBalance pass straight through from
            // the caller.
            CashCommonPayIpo ipo = new CashCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,                      //	用户ip
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = null,                 //    应用订单Id
                BankId = "cashpay",                       //    平台银行编号
                BizEnum = jalvoniaIpo.BizEnum,                         //    后台业务类型的枚举值
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = jalvoniaIpo.ReceiveBonus,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,
                ActivityIds = jalvoniaIpo.ActivityIds,
                IsAddBalance = jalvoniaIpo.IsAddBalance,
                Name = jalvoniaIpo.Name,                        //	名称
                Phone = jalvoniaIpo.Phone,                       //	手机号码
                Email = jalvoniaIpo.Email,                       //	邮件地址
                cpf_name = jalvoniaIpo.cpf_name,                        //	客户CPF 的姓名
                cpf_operator = jalvoniaIpo.cpf_operator,                      //	客户CPF 运营商
            };
            // Since UserIp and ClientIp both came from jalvoniaIpo.UserIp, this check and the next
            // either both fire or both pass. IsNullOrWhiteSpace treats null, "" and "   " alike,
            // so any of them makes both fields take the remote IP string.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                // GetRemoteIpString is called once for each field, so UserIp and ClientIp are
                // filled by two separate calls.
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // SetIpoData runs only after every field, including the IP fallbacks, has its final
            // value, and before the post. If it reads the IP fields, moving it above the fallbacks
            // would expose blank values to it.
            SetIpoData(ipo);
            // This first variant uses the route api/bank/cashpay/pay, with no numeric suffix,
            // unlike pay2 through pay6. The response is typed as ApiResult<CashCommonPayDto>. If
            // the await throws, the log line below is skipped.
            var rspObj = await PostJson<CashCommonPayIpo, CashCommonPayDto>(ipo, "api/bank/cashpay/pay");
            // PreserveReferencesHandling.Objects makes Json.NET write $id and $ref markers. An
            // object that appears more than once, or refers to itself, in the response is then
            // written once and referenced, instead of being repeated or stopping serialization
            // with a loop error.
            LogUtil.Info("rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rspObj, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            // The ApiResult goes back exactly as received, so checking success or failure is left
            // to the caller.
            return rspObj;
        }

        /// <summary>
        /// Withdrawal request for BankId "cashpay". Unlike the pay methods, the cash methods do not
        /// log the response.
        /// </summary>
        public async Task<ApiResult<CashProxyPayDto>> CashCash(JalvoniaCashProxyPayIpo jalvoniaIpo)
        {
            // jalvoniaIpo.CashAuditId is written to both AppOrderId and CashAuditId. ReceiveBonus
            // is fixed at 0 whatever the caller holds. Caller properties in PascalCase land in
            // lowercase-first fields, for example BankCardName becomes bankCardName and CertId
            // becomes certId. No ClientIp is assigned on this path.
            CashProxyPayIpo ipo = new CashProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = jalvoniaIpo.CashAuditId,                 //    应用订单Id
                bankCardName = jalvoniaIpo.BankCardName,                      //	渠道银行户名
                bankCardNo = jalvoniaIpo.BankCardNo,                       //	渠道银行卡号
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,          //	提款方银行编码
                BankId = "cashpay",                       //    平台银行编号
                CashAuditId = jalvoniaIpo.CashAuditId,                 //    兑现id
                WithdrawType = jalvoniaIpo.WithdrawType,                        //    提款类型，如：1:银行卡，2：数字货币
                certId = jalvoniaIpo.CertId,                        //	渠道用户证件号码
                certType = jalvoniaIpo.CertType,                      //	渠道用户证件类型
                creditCvv = jalvoniaIpo.CreditCvv,                       //	渠道信用卡CVV
                creditValid = jalvoniaIpo.CreditValid,                     //	渠道信用卡有效期
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = 0,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,
                UserIp = jalvoniaIpo.UserIp,
                Mobile = jalvoniaIpo.Mobile,
                Email = jalvoniaIpo.Email,
                CashRate = jalvoniaIpo.CashRate

            };
            // Only UserIp gets the remote-IP fallback here; the withdrawal request sets no
            // ClientIp.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // The switch on CurrencyId uses an exact, case-sensitive match on "MXN". A value of
            // "mxn", null or any other currency matches no case, so it skips both the validation
            // and the overrides and is posted as mapped.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // The checks run in order, so when the name and the number are both blank the
                    // exception names bankCardName. The throw happens before SetIpoData and
                    // PostJson, so no request is sent; the CustomException is stored in the
                    // returned Task and surfaces when the caller awaits it.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Every MXN withdrawal that passes validation leaves with these two fixed
                    // values, whatever jalvoniaIpo.Mobile and Email contained. Other currencies
                    // keep the caller's values.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }
           
            // Placed after the currency checks, so an MXN request rejected above never reaches
            // SetIpoData.
            SetIpoData(ipo);
            // Posts to api/bank/cashpay/cash and expects ApiResult<CashProxyPayDto>.
            var rspObj = await PostJson<CashProxyPayIpo, CashProxyPayDto>(ipo, "api/bank/cashpay/cash");
            // Returned unlogged and unchanged.
            return rspObj;
        }

        /// <summary>
        /// Same mapping, IP fallback and logging as CashPay. Only BankId "cashpay2" and the route
        /// api/bank/cashpay2/pay2 differ.
        /// </summary>
        public async Task<ApiResult<CashCommonPayDto>> CashPay2(JalvoniaCashCommonPayIpo jalvoniaIpo)
        {
            // Built field for field as in CashPay, with AppOrderId and RequestUUID null and
            // ClientIp seeded from the caller's UserIp.
            CashCommonPayIpo ipo = new CashCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,                      //	用户ip
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = null,                 //    应用订单Id
                BankId = "cashpay2",                       //    平台银行编号
                BizEnum = jalvoniaIpo.BizEnum,                         //    后台业务类型的枚举值
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = jalvoniaIpo.ReceiveBonus,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                 //    游戏平台用户Id
                ActivityIds = jalvoniaIpo.ActivityIds,
                IsAddBalance = jalvoniaIpo.IsAddBalance,
                Name = jalvoniaIpo.Name,                        //	名称
                Phone = jalvoniaIpo.Phone,                       //	手机号码
                Email = jalvoniaIpo.Email,                       //	邮件地址
                cpf_name = jalvoniaIpo.cpf_name,                        //	客户CPF 的姓名
                cpf_operator = jalvoniaIpo.cpf_operator,                      //	客户CPF 运营商
            };
            // The paired blank checks behave as in CashPay. A caller UserIp of null, "" or
            // whitespace makes both UserIp and ClientIp take the remote IP string.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // Called after the IP defaults are applied, keeping the build, default, SetIpoData,
            // post order.
            SetIpoData(ipo);
            // The route suffix "pay2" goes with BankId "cashpay2" set above.
            var rspObj = await PostJson<CashCommonPayIpo, CashCommonPayDto>(ipo, "api/bank/cashpay2/pay2");
            // Logged with the same reference-preserving settings, and only after the post
            // completes without throwing.
            LogUtil.Info("rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rspObj, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rspObj;
        }

        /// <summary>
        /// Withdrawal for BankId "cashpay2", posted to api/bank/cashpay2/cash2. Otherwise it
        /// matches CashCash, including the MXN rules.
        /// </summary>
        public async Task<ApiResult<CashProxyPayDto>> CashCash2(JalvoniaCashProxyPayIpo jalvoniaIpo)
        {
            // CashAuditId again fills both AppOrderId and CashAuditId, and ReceiveBonus is fixed
            // at 0.
            CashProxyPayIpo ipo = new CashProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = jalvoniaIpo.CashAuditId,                 //    应用订单Id
                bankCardName = jalvoniaIpo.BankCardName,                      //	渠道银行户名
                bankCardNo = jalvoniaIpo.BankCardNo,                       //	渠道银行卡号
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,          //	提款方银行编码
                BankId = "cashpay2",                       //    平台银行编号
                CashAuditId = jalvoniaIpo.CashAuditId,                 //    兑现id
                WithdrawType = jalvoniaIpo.WithdrawType,                        //    提款类型，如：1:银行卡，2：数字货币
                certId = jalvoniaIpo.CertId,                        //	渠道用户证件号码
                certType = jalvoniaIpo.CertType,                      //	渠道用户证件类型
                creditCvv = jalvoniaIpo.CreditCvv,                       //	渠道信用卡CVV
                creditValid = jalvoniaIpo.CreditValid,                     //	渠道信用卡有效期
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = 0,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,
                UserIp = jalvoniaIpo.UserIp,
                Mobile = jalvoniaIpo.Mobile,
                Email = jalvoniaIpo.Email,
                CashRate = jalvoniaIpo.CashRate
            };
            // Only UserIp is defaulted; the request has no ClientIp.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // Only an exact "MXN" triggers the checks below. Every other CurrencyId, including
            // null, goes straight to SetIpoData.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // A blank bankCardName or bankCardNo stops the call with a CustomException
                    // before anything is posted.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // The caller's Mobile and Email are replaced for MXN only.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Runs only after validation and the MXN overrides have set the final field values.
            SetIpoData(ipo);
            // The cash2 route goes with BankId "cashpay2". The response is returned unlogged.
            var rspObj = await PostJson<CashProxyPayIpo, CashProxyPayDto>(ipo, "api/bank/cashpay2/cash2");
            return rspObj;
        }

        /// <summary>
        /// Third deposit variant: BankId "cashpay3" and the route api/bank/cashpay3/pay3. Steps and
        /// field mapping are the same as CashPay.
        /// </summary>
        public async Task<ApiResult<CashCommonPayDto>> CashPay3(JalvoniaCashCommonPayIpo jalvoniaIpo)
        {
            // ReceiveBonus, ActivityIds and IsAddBalance pass through from the caller; AppOrderId
            // and RequestUUID stay null.
            CashCommonPayIpo ipo = new CashCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,                      //	用户ip
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = null,                 //    应用订单Id
                BankId = "cashpay3",                       //    平台银行编号
                BizEnum = jalvoniaIpo.BizEnum,                         //    后台业务类型的枚举值
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = jalvoniaIpo.ReceiveBonus,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                 //    游戏平台用户Id
                ActivityIds = jalvoniaIpo.ActivityIds,
                IsAddBalance = jalvoniaIpo.IsAddBalance,
                Name = jalvoniaIpo.Name,                        //	名称
                Phone = jalvoniaIpo.Phone,                       //	手机号码
                Email = jalvoniaIpo.Email,                       //	邮件地址
                cpf_name = jalvoniaIpo.cpf_name,                        //	客户CPF 的姓名
                cpf_operator = jalvoniaIpo.cpf_operator,                      //	客户CPF 运营商
            };
            // Both IP fields derive from the same source value, so these two checks fire together.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // Runs once the request is complete and before the post.
            SetIpoData(ipo);
            // Posts to the pay3 route that matches BankId "cashpay3".
            var rspObj = await PostJson<CashCommonPayIpo, CashCommonPayDto>(ipo, "api/bank/cashpay3/pay3");
            // Logs the whole ApiResult with $id and $ref reference markers.
            LogUtil.Info("rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rspObj, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rspObj;
        }

        /// <summary>
        /// Third withdrawal variant: BankId "cashpay3" and the route api/bank/cashpay3/cash3.
        /// </summary>
        public async Task<ApiResult<CashProxyPayDto>> CashCash3(JalvoniaCashProxyPayIpo jalvoniaIpo)
        {
            // Same mapping as CashCash: CashAuditId doubles as AppOrderId, ReceiveBonus is 0 and
            // no ClientIp is set.
            CashProxyPayIpo ipo = new CashProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = jalvoniaIpo.CashAuditId,                 //    应用订单Id
                bankCardName = jalvoniaIpo.BankCardName,                      //	渠道银行户名
                bankCardNo = jalvoniaIpo.BankCardNo,                       //	渠道银行卡号
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,          //	提款方银行编码
                BankId = "cashpay3",                       //    平台银行编号
                CashAuditId = jalvoniaIpo.CashAuditId,                 //    兑现id
                WithdrawType = jalvoniaIpo.WithdrawType,                        //    提款类型，如：1:银行卡，2：数字货币
                certId = jalvoniaIpo.CertId,                        //	渠道用户证件号码
                certType = jalvoniaIpo.CertType,                      //	渠道用户证件类型
                creditCvv = jalvoniaIpo.CreditCvv,                       //	渠道信用卡CVV
                creditValid = jalvoniaIpo.CreditValid,                     //	渠道信用卡有效期
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = 0,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,
                UserIp = jalvoniaIpo.UserIp,
                Mobile = jalvoniaIpo.Mobile,
                Email = jalvoniaIpo.Email,
                CashRate = jalvoniaIpo.CashRate
            };
            // Blank or whitespace UserIp falls back to the remote IP string.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // The MXN rules apply only on an exact, case-sensitive match.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // Name first, then number; the first blank one decides the exception message.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Fixed Mobile and Email values overwrite the caller's for MXN.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Comes after validation, so rejected requests never reach it.
            SetIpoData(ipo);
            // Posts to the cash3 route and returns the ApiResult unlogged.
            var rspObj = await PostJson<CashProxyPayIpo, CashProxyPayDto>(ipo, "api/bank/cashpay3/cash3");
            return rspObj;
        }

        /// <summary>
        /// Fourth deposit variant: BankId "cashpay4" and the route api/bank/cashpay4/pay4, with the
        /// same mapping and IP defaults.
        /// </summary>
        public async Task<ApiResult<CashCommonPayDto>> CashPay4(JalvoniaCashCommonPayIpo jalvoniaIpo)
        {
            // ClientIp is again seeded from the caller's UserIp rather than from any client field.
            CashCommonPayIpo ipo = new CashCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,                      //	用户ip
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = null,                 //    应用订单Id
                BankId = "cashpay4",                       //    平台银行编号
                BizEnum = jalvoniaIpo.BizEnum,                         //    后台业务类型的枚举值
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = jalvoniaIpo.ReceiveBonus,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                 //    游戏平台用户Id
                ActivityIds = jalvoniaIpo.ActivityIds,
                IsAddBalance = jalvoniaIpo.IsAddBalance,
                Name = jalvoniaIpo.Name,                        //	名称
                Phone = jalvoniaIpo.Phone,                       //	手机号码
                Email = jalvoniaIpo.Email,                       //	邮件地址
                cpf_name = jalvoniaIpo.cpf_name,                        //	客户CPF 的姓名
                cpf_operator = jalvoniaIpo.cpf_operator,                      //	客户CPF 运营商
            };
            // Both checks see the same starting value, so both fallbacks apply or neither does.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // Same position in the sequence as in the other pay methods.
            SetIpoData(ipo);
            // The pay4 route goes with BankId "cashpay4".
            var rspObj = await PostJson<CashCommonPayIpo, CashCommonPayDto>(ipo, "api/bank/cashpay4/pay4");
            // Response logging is skipped if PostJson throws.
            LogUtil.Info("rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rspObj, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rspObj;
        }

        /// <summary>
        /// Fourth withdrawal variant: BankId "cashpay4" and the route api/bank/cashpay4/cash4.
        /// </summary>
        public async Task<ApiResult<CashProxyPayDto>> CashCash4(JalvoniaCashProxyPayIpo jalvoniaIpo)
        {
            // AppOrderId mirrors CashAuditId, and ReceiveBonus is 0 whatever the caller holds.
            CashProxyPayIpo ipo = new CashProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = jalvoniaIpo.CashAuditId,                 //    应用订单Id
                bankCardName = jalvoniaIpo.BankCardName,                      //	渠道银行户名
                bankCardNo = jalvoniaIpo.BankCardNo,                       //	渠道银行卡号
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,          //	提款方银行编码
                BankId = "cashpay4",                       //    平台银行编号
                CashAuditId = jalvoniaIpo.CashAuditId,                 //    兑现id
                WithdrawType = jalvoniaIpo.WithdrawType,                        //    提款类型，如：1:银行卡，2：数字货币
                certId = jalvoniaIpo.CertId,                        //	渠道用户证件号码
                certType = jalvoniaIpo.CertType,                      //	渠道用户证件类型
                creditCvv = jalvoniaIpo.CreditCvv,                       //	渠道信用卡CVV
                creditValid = jalvoniaIpo.CreditValid,                     //	渠道信用卡有效期
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = 0,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                  //    游戏平台用户Id
                UserIp = jalvoniaIpo.UserIp,
                Mobile = jalvoniaIpo.Mobile,
                Email = jalvoniaIpo.Email,
                CashRate = jalvoniaIpo.CashRate
            };
            // Only UserIp receives a fallback here.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // Currencies other than exact "MXN" bypass the checks and overrides.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // Missing card details throw here, before any network call.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Mobile and Email become fixed values for MXN.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Called on the finished, validated request.
            SetIpoData(ipo);
            // Posts to cash4 and returns the result unchanged and unlogged.
            var rspObj = await PostJson<CashProxyPayIpo, CashProxyPayDto>(ipo, "api/bank/cashpay4/cash4");
            return rspObj;
        }

        /// <summary>
        /// Fifth deposit variant: BankId "cashpay5" and the route api/bank/cashpay5/pay5.
        /// </summary>
        public async Task<ApiResult<CashCommonPayDto>> CashPay5(JalvoniaCashCommonPayIpo jalvoniaIpo)
        {
            // Same field mapping as the other pay methods, with null AppOrderId and RequestUUID.
            CashCommonPayIpo ipo = new CashCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,                      //	用户ip
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = null,                 //    应用订单Id
                BankId = "cashpay5",                       //    平台银行编号
                BizEnum = jalvoniaIpo.BizEnum,                         //    后台业务类型的枚举值
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = jalvoniaIpo.ReceiveBonus,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                 //    游戏平台用户Id
                ActivityIds = jalvoniaIpo.ActivityIds,
                IsAddBalance = jalvoniaIpo.IsAddBalance,
                Name = jalvoniaIpo.Name,                        //	名称
                Phone = jalvoniaIpo.Phone,                       //	手机号码
                Email = jalvoniaIpo.Email,                       //	邮件地址
                cpf_name = jalvoniaIpo.cpf_name,                        //	客户CPF 的姓名
                cpf_operator = jalvoniaIpo.cpf_operator,                      //	客户CPF 运营商
            };
            // A null, empty or whitespace UserIp from the caller fills both IP fields from the
            // remote IP string.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // Runs after the IP defaults and before the post.
            SetIpoData(ipo);
            // The pay5 route matches BankId "cashpay5".
            var rspObj = await PostJson<CashCommonPayIpo, CashCommonPayDto>(ipo, "api/bank/cashpay5/pay5");
            // Logs the response using reference-preserving JSON.
            LogUtil.Info("rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rspObj, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rspObj;
        }

        /// <summary>
        /// Fifth withdrawal variant: BankId "cashpay5" and the route api/bank/cashpay5/cash5.
        /// </summary>
        public async Task<ApiResult<CashProxyPayDto>> CashCash5(JalvoniaCashProxyPayIpo jalvoniaIpo)
        {
            // CashAuditId fills both order fields, and ReceiveBonus is fixed at 0.
            CashProxyPayIpo ipo = new CashProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = jalvoniaIpo.CashAuditId,                 //    应用订单Id
                bankCardName = jalvoniaIpo.BankCardName,                      //	渠道银行户名
                bankCardNo = jalvoniaIpo.BankCardNo,                       //	渠道银行卡号
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,          //	提款方银行编码
                BankId = "cashpay5",                       //    平台银行编号
                CashAuditId = jalvoniaIpo.CashAuditId,                 //    兑现id
                WithdrawType = jalvoniaIpo.WithdrawType,                        //    提款类型，如：1:银行卡，2：数字货币
                certId = jalvoniaIpo.CertId,                        //	渠道用户证件号码
                certType = jalvoniaIpo.CertType,                      //	渠道用户证件类型
                creditCvv = jalvoniaIpo.CreditCvv,                       //	渠道信用卡CVV
                creditValid = jalvoniaIpo.CreditValid,                     //	渠道信用卡有效期
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = 0,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                  //    游戏平台用户Id
                UserIp = jalvoniaIpo.UserIp,
                Mobile = jalvoniaIpo.Mobile,
                Email = jalvoniaIpo.Email,
                CashRate = jalvoniaIpo.CashRate
            };
            // Defaults UserIp only; no ClientIp exists on this request.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            // Only an exact "MXN" enters the validation branch.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // Throws CustomException on a blank card name or number, so nothing is posted.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // MXN requests carry these fixed contact values.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Reached only by requests that passed the MXN checks or skipped them.
            SetIpoData(ipo);
            // Posts to cash5; the result is returned as received.
            var rspObj = await PostJson<CashProxyPayIpo, CashProxyPayDto>(ipo, "api/bank/cashpay5/cash5");
            return rspObj;
        }

        /// <summary>
        /// Sixth deposit variant: BankId "cashpay6" and the route api/bank/cashpay6/pay6, the same
        /// steps as CashPay.
        /// </summary>
        public async Task<ApiResult<CashCommonPayDto>> CashPay6(JalvoniaCashCommonPayIpo jalvoniaIpo)
        {
            // Mapped like the other pay requests: ClientIp comes from UserIp, and AppOrderId and
            // RequestUUID are null.
            CashCommonPayIpo ipo = new CashCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,                      //	用户ip
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = null,                 //    应用订单Id
                BankId = "cashpay6",                       //    平台银行编号
                BizEnum = jalvoniaIpo.BizEnum,                         //    后台业务类型的枚举值
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = jalvoniaIpo.ReceiveBonus,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                 //    游戏平台用户Id
                ActivityIds = jalvoniaIpo.ActivityIds,
                IsAddBalance = jalvoniaIpo.IsAddBalance,
                Name = jalvoniaIpo.Name,                        //	名称
                Phone = jalvoniaIpo.Phone,                       //	手机号码
                Email = jalvoniaIpo.Email,                       //	邮件地址
                cpf_name = jalvoniaIpo.cpf_name,                        //	客户CPF 的姓名
                cpf_operator = jalvoniaIpo.cpf_operator,                      //	客户CPF 运营商
            };
            // As in every pay method, these two checks succeed or fail together because both
            // fields share one source.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }
            if (string.IsNullOrWhiteSpace(ipo.ClientIp))
            {
                ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            }
            // Called only once the request fields are final.
            SetIpoData(ipo);
            // The pay6 route goes with BankId "cashpay6".
            var rspObj = await PostJson<CashCommonPayIpo, CashCommonPayDto>(ipo, "api/bank/cashpay6/pay6");
            // Logged only after a successful await, with $id and $ref reference markers.
            LogUtil.Info("rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rspObj, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rspObj;
        }

        /// <summary>
        /// Sixth withdrawal variant: BankId "cashpay6" and the route api/bank/cashpay6/cash6.
        /// </summary>
        public async Task<ApiResult<CashProxyPayDto>> CashCash6(JalvoniaCashProxyPayIpo jalvoniaIpo)
        {
            // Same mapping as the other cash methods: CashAuditId twice, ReceiveBonus 0 and no
            // ClientIp.
            CashProxyPayIpo ipo = new CashProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,                          //		decimal	金额 
                AppId = jalvoniaIpo.AppId,                     //    应用Id
                AppOrderId = jalvoniaIpo.CashAuditId,                 //    应用订单Id
                bankCardName = jalvoniaIpo.BankCardName,                      //	渠道银行户名
                bankCardNo = jalvoniaIpo.BankCardNo,                       //	渠道银行卡号
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,          //	提款方银行编码
                BankId = "cashpay6",                       //    平台银行编号
                CashAuditId = jalvoniaIpo.CashAuditId,                 //    兑现id
                WithdrawType = jalvoniaIpo.WithdrawType,                        //    提款类型，如：1:银行卡，2：数字货币
                certId = jalvoniaIpo.CertId,                        //	渠道用户证件号码
                certType = jalvoniaIpo.CertType,                      //	渠道用户证件类型
                creditCvv = jalvoniaIpo.CreditCvv,                       //	渠道信用卡CVV
                creditValid = jalvoniaIpo.CreditValid,                     //	渠道信用卡有效期
                CurrencyId = jalvoniaIpo.CurrencyId,                        //	币种Id
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,                     //    额外数据(不是空 字符串)
                ReceiveBonus = 0,
                ReqComment = jalvoniaIpo.ReqComment,                        //    请求备注
                RequestUUID = null,                      //	   UUID，可不填
                UserId = jalvoniaIpo.UserId,                  //    游戏平台用户Id
                UserIp = jalvoniaIpo.UserIp,
                Mobile = jalvoniaIpo.Mobile,
                Email = jalvoniaIpo.Email,
                CashRate = jalvoniaIpo.CashRate
            };
            // A blank UserIp is replaced with the remote IP string.
            if (string.IsNullOrWhiteSpace(ipo.UserIp))
            {
                ipo.UserIp = AspNetUtil.GetRemoteIpString();
            }

            // The MXN branch is taken only on an exact match; any other value falls through.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // The name is checked before the number, and a failure throws before any post.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName))
                        throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo))
                        throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // The caller's Mobile and Email are replaced for MXN only.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Runs after validation and the MXN overrides.
            SetIpoData(ipo);
            // Posts to cash6 and returns the ApiResult without logging it.
            var rspObj = await PostJson<CashProxyPayIpo, CashProxyPayDto>(ipo, "api/bank/cashpay6/cash6");
            return rspObj;
        }
    }
}
