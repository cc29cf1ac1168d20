/*
 * Builds and sends payment-gateway requests for several bank channels: collections (the BFPay*
 * methods), payouts (BFCash*) and bank-code lookups (BankList*). Each method copies the caller's
 * Jalvonia* input into a request object, pins BankId to its own channel literal, and fills a blank
 * user IP from the current ASP.NET request. For CurrencyId "MXN" it then either overrides fields
 * (collections) or validates them (payouts). Pay and cash methods call SetIpoData, and every
 * method then hands the object to PostJson with a channel-specific relative path. No state is
 * shared between calls: each method builds and sends its own request object.
 */
using System;
using System.Collections.Generic;
using TinyFx.AspNet;
using TinyFx;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Jalvonia.Banks.Client.Model.BFPay;

namespace Jalvonia.Banks.Client.BLL.BFPay
{
    /// <summary>
    /// The numbered variants (3 to 8) repeat the same steps and differ only in the BankId literal
    /// and the route, so a change to the shared logic has to be made in every copy by hand. The
    /// BankId value and the route segment for a channel should be edited together.
    /// </summary>
    public class BFPayClient : BaseClient
    {
        /// <summary>
        /// clientName is passed unchanged to BaseClient; callers that omit it get "jalvonia.banks".
        /// </summary>
        public BFPayClient(string clientName = "jalvonia.banks") : base(clientName) { }
        /// <summary>
        /// BFPAY，收款
        /// 请求参数： 
        ///  amount： 支付金额，不可为负数，单位元，最小1 位，最大9 位，允许小数点后2 位amount 小于等于 0 时会请求支付 异常 
        ///  bankId：公钥可指定支付渠道，充值填写 ibaopay ，不同的渠道编码和渠道参 数需求可能 不一样，具体 请联系技术 客服处理 ,代付固定是 bank_daifu
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayCommonPayDto>> BFPay(JalvoniaBFPayCommonPayIpo jalvoniaIpo)
        {
            // BankId is set to "bfpay" whatever the caller supplied. AppOrderId and RequestUUID go
            // out as null. ClientIp is seeded from the caller's UserIp, so the two fields start
            // equal. A null jalvoniaIpo throws NullReferenceException here; because the method is
            // async, it surfaces when the returned task is awaited.
            BFPayCommonPayIpo ipo = new BFPayCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "bfpay",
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

            // Null, empty and whitespace-only values count as missing, e.g. "  " is replaced by
            // the remote IP string from AspNetUtil.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            // ClientIp began as the same caller value as UserIp, so this fallback fires exactly
            // when the one above did; GetRemoteIpString is then called a second time rather than
            // reusing the first result.
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();

            // A C# string switch is an ordinal, case-sensitive match: "mxn" or a null CurrencyId
            // falls to default and leaves the request as copied.
            switch (jalvoniaIpo.CurrencyId)
            {
                // For MXN, the caller's Name, Phone and Email are discarded and replaced with
                // fixed literals, and BizEnum is forced. Unlike the payout path, nothing here is
                // validated or thrown.
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    ipo.Name = "testabc";
                    ipo.Phone = "0123456789";
                    ipo.Email = "test@qq.com";
                    // The caller's BizEnum is overwritten, not checked: an input of 1 or 2 is sent
                    // as 4.
                    ipo.BizEnum = 4;
                    break;
                // Every currency other than "MXN" is sent exactly as mapped above.
                default:
                    break;
            }
            // Runs after the IP fallback and the MXN overrides, so it sees the final field values.
            // Its return value is not used; it is called only for its effect.
            SetIpoData(ipo);
            // The ApiResult from PostJson is returned unchanged. Any exception thrown before this
            // point (null input, or from SetIpoData) faults the returned task, and no request is
            // posted.
            var rt = await PostJson<BFPayCommonPayIpo, BFPayCommonPayDto>(ipo, "api/bank/bfpay/pay2");
            return rt;
        }
        /// <summary>
        /// BFPAY，代付
        /// 请求参数：    
        /// pixType 参数限制为 
        ///   pix 
        ///   phone 
        ///   cpf 
        ///   cnpj 
        ///   email 
        ///   evp, 
        /// 其他值无效 
        ///  bankCode 阿根廷代付必传
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayProxyPayDto>> BFCash(JalvoniaBFPayProxyPayIpo jalvoniaIpo)
        {
            // AppOrderId and CashAuditId both come from the caller's CashAuditId. ReceiveBonus is
            // fixed at 0 and BankId at "bfpay". The input's PascalCase card fields (BankCardName,
            // CertId, CreditCvv…) map onto the request's lower-camel names. No ClientIp is set on
            // payouts.
            BFPayProxyPayIpo ipo = new BFPayProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "bfpay",
                BizEnum = jalvoniaIpo.BizEnum,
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
                CashRate = jalvoniaIpo.CashRate,
			};

            // Only UserIp gets the remote-IP fallback here; there is no ClientIp step as in the
            // collection methods.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            // This switches on ipo.CurrencyId, which was copied from the caller, so it matches the
            // same value the collection methods test.
            switch (ipo.CurrencyId)
            {
                // The MXN checks run in order and the first failure throws CustomException:
                // BizEnum, then card name, then card number. For example, BizEnum 2 fails at once;
                // BizEnum 3 with a blank bankCardName fails on the second check. The exception
                // faults the task before SetIpoData or PostJson runs.
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    if (ipo.BizEnum != 1 && ipo.BizEnum != 3) throw new CustomException("墨西哥支付BizEnum参数错误！");
                    // IsNullOrWhiteSpace treats a name of only spaces as empty, so "   " is
                    // rejected like null.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Mobile and Email are overwritten only after all three checks pass. The
                    // caller's values are replaced even when present.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

			// Called after validation, so a rejected MXN payout never reaches SetIpoData.
			SetIpoData(ipo);
            // Posts to the payout route of the "bfpay" channel and returns its result as is.
            var rt = await PostJson<BFPayProxyPayIpo, BFPayProxyPayDto>(ipo, "api/bank/bfpay/cash2");
            return rt;

        }
        /// <summary>
        /// BFPAY,银行列表列表
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<List<BankCodeModel>>> BankList(JalvoniaBFPayBankListIpo jalvoniaIpo)
        {
            // Only UserId, AppId, CountryId and the fixed BankId are sent. There is no IP
            // fallback, no currency switch and no SetIpoData call before the post.
            BFPayBankListIpo ipo = new BFPayBankListIpo()
            {
                UserId = jalvoniaIpo.UserId,
                AppId = jalvoniaIpo.AppId,
                BankId = "bfpay",
                CountryId = jalvoniaIpo.CountryId
            };
            // The response body is typed as a list of BankCodeModel inside ApiResult and is
            // returned without filtering or checks.
            var rt = await PostJson<BFPayBankListIpo, List<BankCodeModel>>(ipo, "api/bank/bfpay/banklist");
            return rt;
        }

        #region BFPay3
        /// <summary>
        /// BFPAY3，收款
        /// 请求参数： 
        ///  amount： 支付金额，不可为负数，单位元，最小1 位，最大9 位，允许小数点后2 位amount 小于等于 0 时会请求支付 异常 
        ///  bankId：公钥可指定支付渠道，充值填写 ibaopay ，不同的渠道编码和渠道参 数需求可能 不一样，具体 请联系技术 客服处理 ,代付固定是 bank_daifu
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayCommonPayDto>> BFPay3(JalvoniaBFPayCommonPayIpo jalvoniaIpo)
        {
            // Same mapping as BFPay except that BankId is "bfpay3". ClientIp again starts from the
            // caller's UserIp, and AppOrderId and RequestUUID stay null.
            BFPayCommonPayIpo ipo = new BFPayCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "bfpay3",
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

            // Blank or whitespace UserIp and ClientIp are each filled from the remote IP, in this
            // order.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();

            // Only the exact string "MXN" triggers the overrides; any other value, including null,
            // passes through.
            switch (jalvoniaIpo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    ipo.Name = "testabc";
                    ipo.Phone = "0123456789";
                    ipo.Email = "test@qq.com";
                    // BizEnum 4 replaces whatever the caller sent for MXN in this channel too.
                    ipo.BizEnum = 4;
                    break;
                default:
                    break;
            }
            // SetIpoData sees the overridden MXN fields because it runs after the switch.
            SetIpoData(ipo);
            // The route's channel segment, "bfpay3", matches the BankId literal set above.
            var rt = await PostJson<BFPayCommonPayIpo, BFPayCommonPayDto>(ipo, "api/bank/bfpay3/pay3");
            return rt;
        }
        /// <summary>
        /// BF3PAY，代付
        /// 请求参数：    
        /// pixType 参数限制为 
        ///   pix 
        ///   phone 
        ///   cpf 
        ///   cnpj 
        ///   email 
        ///   evp, 
        /// 其他值无效 
        ///  bankCode 阿根廷代付必传
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayProxyPayDto>> BFCash3(JalvoniaBFPayProxyPayIpo jalvoniaIpo)
        {
            // Payout request for "bfpay3", with the same field mapping as BFCash. CashAuditId
            // feeds both AppOrderId and CashAuditId, and ReceiveBonus is fixed at 0.
            BFPayProxyPayIpo ipo = new BFPayProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "bfpay3",
                BizEnum = jalvoniaIpo.BizEnum,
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
                CashRate = jalvoniaIpo.CashRate,
			};

            // Only UserIp is filled from the remote IP on payouts.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    if (ipo.BizEnum != 1 && ipo.BizEnum != 3) throw new CustomException("墨西哥支付BizEnum参数错误！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Reached only after BizEnum, bankCardName and bankCardNo have all passed.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Runs only for requests that passed the MXN checks or are in another currency.
            SetIpoData(ipo);
            // Payout route for channel "bfpay3"; the ApiResult is returned unchanged.
            var rt = await PostJson<BFPayProxyPayIpo, BFPayProxyPayDto>(ipo, "api/bank/bfpay3/cash3");
            return rt;

        }
        /// <summary>
        /// BF3PAY,银行列表列表
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<List<BankCodeModel>>> BankList3(JalvoniaBFPayBankListIpo jalvoniaIpo)
        {
            // Sends four fields for channel "bfpay3", with no IP fallback and no SetIpoData call.
            BFPayBankListIpo ipo = new BFPayBankListIpo()
            {
                UserId = jalvoniaIpo.UserId,
                AppId = jalvoniaIpo.AppId,
                BankId = "bfpay3",
                CountryId = jalvoniaIpo.CountryId
            };
            // Returns the channel's bank codes exactly as PostJson delivers them.
            var rt = await PostJson<BFPayBankListIpo, List<BankCodeModel>>(ipo, "api/bank/bfpay3/banklist");
            return rt;
        }
        #endregion

        #region BFPay4
        /// <summary>
        /// BFPAY4，收款
        /// 请求参数： 
        ///  amount： 支付金额，不可为负数，单位元，最小1 位，最大9 位，允许小数点后2 位amount 小于等于 0 时会请求支付 异常 
        ///  bankId：公钥可指定支付渠道，充值填写 ibaopay ，不同的渠道编码和渠道参 数需求可能 不一样，具体 请联系技术 客服处理 ,代付固定是 bank_daifu
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayCommonPayDto>> BFPay4(JalvoniaBFPayCommonPayIpo jalvoniaIpo)
        {
            // Collection request for channel "bfpay4". Every field except BankId is mapped as in
            // BFPay, including ClientIp seeded from the caller's UserIp.
            BFPayCommonPayIpo ipo = new BFPayCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "bfpay4",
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

            // The two IP fallbacks are separate calls to GetRemoteIpString, one per field.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();

            // Ordinal, case-sensitive test: "MXN" triggers the overrides, "Mxn" does not.
            switch (jalvoniaIpo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    ipo.Name = "testabc";
                    ipo.Phone = "0123456789";
                    ipo.Email = "test@qq.com";
                    // An MXN request always leaves with BizEnum 4 in this channel.
                    ipo.BizEnum = 4;
                    break;
                default:
                    break;
            }
            // Invoked after the overrides, so any field it reads has its final value.
            SetIpoData(ipo);
            // Route segment "bfpay4" and the BankId literal above refer to the same channel.
            var rt = await PostJson<BFPayCommonPayIpo, BFPayCommonPayDto>(ipo, "api/bank/bfpay4/pay4");
            return rt;
        }
        /// <summary>
        /// BF4PAY，代付
        /// 请求参数：    
        /// pixType 参数限制为 
        ///   pix 
        ///   phone 
        ///   cpf 
        ///   cnpj 
        ///   email 
        ///   evp, 
        /// 其他值无效 
        ///  bankCode 阿根廷代付必传
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayProxyPayDto>> BFCash4(JalvoniaBFPayProxyPayIpo jalvoniaIpo)
        {
            // Payout mapping for "bfpay4". AppOrderId duplicates CashAuditId, ReceiveBonus is 0,
            // and the caller's Mobile and Email are kept unless the currency is MXN.
            BFPayProxyPayIpo ipo = new BFPayProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "bfpay4",
                BizEnum = jalvoniaIpo.BizEnum,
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
                CashRate = jalvoniaIpo.CashRate,
			};

            // Fallback applies only when UserIp is null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    if (ipo.BizEnum != 1 && ipo.BizEnum != 3) throw new CustomException("墨西哥支付BizEnum参数错误！");
                    // An empty card name stops the call even when BizEnum is valid.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // The caller's Mobile and Email are discarded for MXN payouts that pass
                    // validation.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Only requests that passed validation reach this call.
            SetIpoData(ipo);
            // Posts the payout to channel "bfpay4" and returns the result unchanged.
            var rt = await PostJson<BFPayProxyPayIpo, BFPayProxyPayDto>(ipo, "api/bank/bfpay4/cash4");
            return rt;

        }
        /// <summary>
        /// BF4PAY,银行列表列表
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<List<BankCodeModel>>> BankList4(JalvoniaBFPayBankListIpo jalvoniaIpo)
        {
            // Bank-list lookup for channel "bfpay4", built from four fields only.
            BFPayBankListIpo ipo = new BFPayBankListIpo()
            {
                UserId = jalvoniaIpo.UserId,
                AppId = jalvoniaIpo.AppId,
                BankId = "bfpay4",
                CountryId = jalvoniaIpo.CountryId
            };
            // Typed as a list of BankCodeModel; the result is passed straight back to the caller.
            var rt = await PostJson<BFPayBankListIpo, List<BankCodeModel>>(ipo, "api/bank/bfpay4/banklist");
            return rt;
        }
        #endregion

        #region BFPay5
        /// <summary>
        /// BFPAY5，收款
        /// 请求参数： 
        ///  amount： 支付金额，不可为负数，单位元，最小1 位，最大9 位，允许小数点后2 位amount 小于等于 0 时会请求支付 异常 
        ///  bankId：公钥可指定支付渠道，充值填写 ibaopay ，不同的渠道编码和渠道参 数需求可能 不一样，具体 请联系技术 客服处理 ,代付固定是 bank_daifu
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayCommonPayDto>> BFPay5(JalvoniaBFPayCommonPayIpo jalvoniaIpo)
        {
            // Collection request for channel "bfpay5", otherwise the same as BFPay. AppOrderId and
            // RequestUUID remain null.
            BFPayCommonPayIpo ipo = new BFPayCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "bfpay5",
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

            // The user IP and the client IP are filled independently; both are blank only when the
            // caller's UserIp was blank.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();

            // Currencies other than exact "MXN" skip the overrides.
            switch (jalvoniaIpo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    ipo.Name = "testabc";
                    ipo.Phone = "0123456789";
                    ipo.Email = "test@qq.com";
                    // The caller's BizEnum is replaced for MXN, so an input of 2 is sent as 4.
                    ipo.BizEnum = 4;
                    break;
                default:
                    break;
            }
            // Called for its effect on the finished request before posting.
            SetIpoData(ipo);
            // Posts to the "bfpay5" collection route.
            var rt = await PostJson<BFPayCommonPayIpo, BFPayCommonPayDto>(ipo, "api/bank/bfpay5/pay5");
            return rt;
        }
        /// <summary>
        /// BF5PAY，代付
        /// 请求参数：    
        /// pixType 参数限制为 
        ///   pix 
        ///   phone 
        ///   cpf 
        ///   cnpj 
        ///   email 
        ///   evp, 
        /// 其他值无效 
        ///  bankCode 阿根廷代付必传
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayProxyPayDto>> BFCash5(JalvoniaBFPayProxyPayIpo jalvoniaIpo)
        {
            // Payout request for "bfpay5". CashAuditId fills both order fields, ReceiveBonus is
            // set to 0, and no ClientIp is set.
            BFPayProxyPayIpo ipo = new BFPayProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "bfpay5",
                BizEnum = jalvoniaIpo.BizEnum,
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
                CashRate = jalvoniaIpo.CashRate,
			};

            // A whitespace-only UserIp is treated as missing and replaced.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    if (ipo.BizEnum != 1 && ipo.BizEnum != 3) throw new CustomException("墨西哥支付BizEnum参数错误！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Runs only when all three MXN checks pass.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Skipped entirely when an MXN check has thrown.
            SetIpoData(ipo);
            // Payout route for "bfpay5".
            var rt = await PostJson<BFPayProxyPayIpo, BFPayProxyPayDto>(ipo, "api/bank/bfpay5/cash5");
            return rt;

        }
        /// <summary>
        /// BF5PAY,银行列表列表
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<List<BankCodeModel>>> BankList5(JalvoniaBFPayBankListIpo jalvoniaIpo)
        {
            // Four-field bank-list request for channel "bfpay5", with no IP or SetIpoData step.
            BFPayBankListIpo ipo = new BFPayBankListIpo()
            {
                UserId = jalvoniaIpo.UserId,
                AppId = jalvoniaIpo.AppId,
                BankId = "bfpay5",
                CountryId = jalvoniaIpo.CountryId
            };
            // The bank codes from PostJson are returned as received.
            var rt = await PostJson<BFPayBankListIpo, List<BankCodeModel>>(ipo, "api/bank/bfpay5/banklist");
            return rt;
        }
        #endregion

        #region BFPay6
        /// <summary>
        /// BFPAY6，收款
        /// 请求参数： 
        ///  amount： 支付金额，不可为负数，单位元，最小1 位，最大9 位，允许小数点后2 位amount 小于等于 0 时会请求支付 异常 
        ///  bankId：公钥可指定支付渠道，充值填写 ibaopay ，不同的渠道编码和渠道参 数需求可能 不一样，具体 请联系技术 客服处理 ,代付固定是 bank_daifu
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayCommonPayDto>> BFPay6(JalvoniaBFPayCommonPayIpo jalvoniaIpo)
        {
            // Collection request for channel "bfpay6". Its mapping matches the other pay variants,
            // with ClientIp taken from the caller's UserIp.
            BFPayCommonPayIpo ipo = new BFPayCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "bfpay6",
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

            // Each blank IP field gets its own call to the remote-IP lookup.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();

            // Switches on the caller's CurrencyId; null matches no case and falls to default.
            switch (jalvoniaIpo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    ipo.Name = "testabc";
                    ipo.Phone = "0123456789";
                    ipo.Email = "test@qq.com";
                    // BizEnum is forced to 4 for MXN whatever the input.
                    ipo.BizEnum = 4;
                    break;
                default:
                    break;
            }
            // Sees the final field values, including any MXN overrides.
            SetIpoData(ipo);
            // The route's "bfpay6" segment corresponds to the BankId set in the initializer.
            var rt = await PostJson<BFPayCommonPayIpo, BFPayCommonPayDto>(ipo, "api/bank/bfpay6/pay6");
            return rt;
        }
        /// <summary>
        /// BF6PAY，代付
        /// 请求参数：    
        /// pixType 参数限制为 
        ///   pix 
        ///   phone 
        ///   cpf 
        ///   cnpj 
        ///   email 
        ///   evp, 
        /// 其他值无效 
        ///  bankCode 阿根廷代付必传
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayProxyPayDto>> BFCash6(JalvoniaBFPayProxyPayIpo jalvoniaIpo)
        {
            // Payout request for "bfpay6". AppOrderId and CashAuditId share the caller's
            // CashAuditId, and ReceiveBonus is 0.
            BFPayProxyPayIpo ipo = new BFPayProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "bfpay6",
                BizEnum = jalvoniaIpo.BizEnum,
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
                CashRate = jalvoniaIpo.CashRate,
			};

            // Only UserIp has a remote-IP fallback on this payout path.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    if (ipo.BizEnum != 1 && ipo.BizEnum != 3) throw new CustomException("墨西哥支付BizEnum参数错误！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Overwrites only after validation, so a failed check leaves the request
                    // untouched and unsent.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Reached for non-MXN payouts and for MXN payouts that passed validation.
            SetIpoData(ipo);
            // Payout route for "bfpay6"; the result is returned unchanged.
            var rt = await PostJson<BFPayProxyPayIpo, BFPayProxyPayDto>(ipo, "api/bank/bfpay6/cash6");
            return rt;

        }
        /// <summary>
        /// BF6PAY,银行列表列表
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<List<BankCodeModel>>> BankList6(JalvoniaBFPayBankListIpo jalvoniaIpo)
        {
            // Bank-list request for channel "bfpay6", carrying only these four fields.
            BFPayBankListIpo ipo = new BFPayBankListIpo()
            {
                UserId = jalvoniaIpo.UserId,
                AppId = jalvoniaIpo.AppId,
                BankId = "bfpay6",
                CountryId = jalvoniaIpo.CountryId
            };
            // Returns the list result exactly as PostJson delivers it.
            var rt = await PostJson<BFPayBankListIpo, List<BankCodeModel>>(ipo, "api/bank/bfpay6/banklist");
            return rt;
        }
        #endregion

        #region BFPay7
        /// <summary>
        /// BFPAY7，收款
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayCommonPayDto>> BFPay7(JalvoniaBFPayCommonPayIpo jalvoniaIpo)
        {
            // Collection request for channel "bfpay7", mapped like the other variants. ClientIp
            // starts equal to the caller's UserIp.
            BFPayCommonPayIpo ipo = new BFPayCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "bfpay7",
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

            // A blank UserIp is replaced with the remote IP string.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            // ClientIp is blank here exactly when the caller's UserIp was blank, so it is filled
            // in the same cases.
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();

            // Exact, case-sensitive test for "MXN"; everything else goes to default unchanged.
            switch (jalvoniaIpo.CurrencyId)
            {
                case "MXN":
                    // For MXN, Name, Phone and Email are replaced with fixed literals whatever the
                    // caller sent.
                    ipo.Name = "testabc";
                    ipo.Phone = "0123456789";
                    ipo.Email = "test@qq.com";
                    // BizEnum is forced to 4, without the 1-or-3 check applied on payouts.
                    ipo.BizEnum = 4;
                    break;
                default:
                    break;
            }
            // Runs after the currency switch, so it sees the overridden values.
            SetIpoData(ipo);
            // Posts to the "bfpay7" collection route.
            var rt = await PostJson<BFPayCommonPayIpo, BFPayCommonPayDto>(ipo, "api/bank/bfpay7/pay7");
            return rt;
        }
        /// <summary>
        /// BF7PAY，代付
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayProxyPayDto>> BFCash7(JalvoniaBFPayProxyPayIpo jalvoniaIpo)
        {
            // Payout request for "bfpay7". CashAuditId feeds both order identifiers, ReceiveBonus
            // is 0, and no ClientIp is set.
            BFPayProxyPayIpo ipo = new BFPayProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "bfpay7",
                BizEnum = jalvoniaIpo.BizEnum,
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
                CashRate = jalvoniaIpo.CashRate,
            };

            // Only UserIp gets a fallback here.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // For MXN, any BizEnum other than 1 or 3 throws, and the exception faults the
                    // returned task.
                    if (ipo.BizEnum != 1 && ipo.BizEnum != 3) throw new CustomException("墨西哥支付BizEnum参数错误！");
                    // Checked only after BizEnum passes; a whitespace-only name counts as empty.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    // The card number must be non-blank too; this is the last check before the
                    // overrides.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // The caller's Mobile and Email are replaced once validation succeeds.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Not reached when an MXN check has thrown.
            SetIpoData(ipo);
            // Payout route for "bfpay7"; PostJson's ApiResult is returned as is.
            var rt = await PostJson<BFPayProxyPayIpo, BFPayProxyPayDto>(ipo, "api/bank/bfpay7/cash7");
            return rt;
        }
        #endregion

        #region BFPay8
        /// <summary>
        /// BFPAY8，收款
        /// 请求参数： 
        ///  amount： 支付金额，不可为负数，单位元，最小1 位，最大9 位，允许小数点后2 位amount 小于等于 0 时会请求支付 异常 
        ///  bankId：公钥可指定支付渠道，充值填写 ibaopay ，不同的渠道编码和渠道参 数需求可能 不一样，具体 请联系技术 客服处理 ,代付固定是 bank_daifu
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayCommonPayDto>> BFPay8(JalvoniaBFPayCommonPayIpo jalvoniaIpo)
        {
            // Collection request for channel "bfpay8", with the same mapping and null AppOrderId
            // and RequestUUID as the other pay methods.
            BFPayCommonPayIpo ipo = new BFPayCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "bfpay8",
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

            // Null, empty or whitespace UserIp is replaced with the remote IP.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            // Filled in the same cases as UserIp, since both were copied from the caller's UserIp.
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();

            // Only "MXN" in exactly this case triggers the overrides.
            switch (jalvoniaIpo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    ipo.Name = "testabc";
                    ipo.Phone = "0123456789";
                    ipo.Email = "test@qq.com";
                    // An MXN request to this channel always carries BizEnum 4.
                    ipo.BizEnum = 4;
                    break;
                default:
                    break;
            }
            // Gets the request after the IP fallbacks and currency overrides are done.
            SetIpoData(ipo);
            // Posts to the "bfpay8" collection route, whose segment matches the BankId literal.
            var rt = await PostJson<BFPayCommonPayIpo, BFPayCommonPayDto>(ipo, "api/bank/bfpay8/pay8");
            return rt;
        }
        /// <summary>
        /// BF8PAY，代付
        /// 请求参数：    
        /// pixType 参数限制为 
        ///   pix 
        ///   phone 
        ///   cpf 
        ///   cnpj 
        ///   email 
        ///   evp, 
        /// 其他值无效 
        ///  bankCode 阿根廷代付必传
        /// </summary>
        /// <returns></returns>
        public async Task<ApiResult<BFPayProxyPayDto>> BFCash8(JalvoniaBFPayProxyPayIpo jalvoniaIpo)
        {
            // Payout request for "bfpay8". CashAuditId is duplicated into AppOrderId and
            // ReceiveBonus is pinned to 0.
            BFPayProxyPayIpo ipo = new BFPayProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,
                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "bfpay8",
                BizEnum = jalvoniaIpo.BizEnum,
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
                CashRate = jalvoniaIpo.CashRate,
			};

            // Only UserIp is filled from the remote IP.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    //墨西哥支付参数验证
                    //手机，邮箱，姓名不能为空，另墨西哥没有BizEnum为2的接口
                    if (ipo.BizEnum != 1 && ipo.BizEnum != 3) throw new CustomException("墨西哥支付BizEnum参数错误！");
                    // A card name of null, "" or only spaces is rejected.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // Runs only after all MXN checks pass, and replaces the caller's contact
                    // fields.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Only payouts that passed validation are passed on.
            SetIpoData(ipo);
            // Payout route for "bfpay8"; the ApiResult is returned unchanged.
            var rt = await PostJson<BFPayProxyPayIpo, BFPayProxyPayDto>(ipo, "api/bank/bfpay8/cash8");
            return rt;

        }
        #endregion
    }
}
