/*
 * Builds internal deposit and withdrawal requests for two dollar payment routes and posts them to
 * the banks service. DollarPay and DollarCash send BankId "dollarpay" to api/bank/dollarpay/pay
 * and /cash, while DollarPay2 and DollarCash2 take the same steps with BankId "dollarpay2" and the
 * pay2/cash2 endpoints. Each method copies the caller's request into a new object, fills blank IPs
 * from AspNetUtil.GetRemoteIpString, calls the base SetIpoData and then awaits PostJson. The
 * deposit methods log the serialized response; the withdrawal methods do not log it and instead
 * check MXN bank card data first.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using TinyFx;
using TinyFx.AspNet;
using TinyFx.Logging;

namespace Jalvonia.Banks.Client.BLL.Dollarpay
{
    /// <summary>
    /// Holds no fields of its own, and every method builds a new request object for each call.
    /// </summary>
    public class DollarpayClient : BaseClient
    {
        public DollarpayClient(string clientName = "jalvonia.banks") : base(clientName) { }

        /// <summary>
        /// 美钞支付下单（充值）
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<DollarCommonPayDto>> DollarPay(JalvoniaDollarCommonPayIpo jalvoniaIpo)
        {
            // Passes the payer's Name, Phone, Email and cpf_name/cpf_operator through as given,
            // while AppOrderId and RequestUUID are left null here.
            var ipo = new DollarCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp   = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "dollarpay",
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
                Name=jalvoniaIpo.Name,
                Phone=jalvoniaIpo.Phone,
                Email=jalvoniaIpo.Email,
                
                cpf_name=jalvoniaIpo.cpf_name,
                cpf_operator = jalvoniaIpo.cpf_operator,
                
            };
            // ClientIp and UserIp share the source jalvoniaIpo.UserIp, so either both keep the
            // caller's value or both take the AspNetUtil fallback.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            SetIpoData(ipo);
            // Only the deposit methods log the response, which is serialized with reference
            // preservation so shared objects appear once as $id/$ref.
            var rsp = await PostJson<DollarCommonPayIpo, DollarCommonPayDto>(ipo, "api/bank/dollarpay/pay");
            LogUtil.Info($"rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rsp, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rsp;
        }
        /// <summary>
        /// 美钞支付下单（体现）
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<DollarProxyPayDto>> DollarCash(JalvoniaDollarProxyPayIpo jalvoniaIpo)
        {
            // For a withdrawal, AppOrderId reuses CashAuditId and ReceiveBonus is forced to 0. The
            // caller's card, certificate, credit card and CashRate fields are copied unchanged.
            var ipo = new DollarProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,

                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "dollarpay",
                CashAuditId = jalvoniaIpo.CashAuditId,
                WithdrawType = jalvoniaIpo.WithdrawType,
                certId=jalvoniaIpo.CertId,
                certType = jalvoniaIpo.CertType,
                creditCvv=jalvoniaIpo.CreditCvv,
                creditValid = jalvoniaIpo.CreditValid,
                CurrencyId = jalvoniaIpo.CurrencyId,
                CountryId = jalvoniaIpo.CountryId,
                Meta = jalvoniaIpo.Meta,
                ReceiveBonus = 0,
                ReqComment = jalvoniaIpo.ReqComment,
                RequestUUID = null,
                UserId = jalvoniaIpo.UserId,
                UserIp = jalvoniaIpo.UserIp,
                Mobile=jalvoniaIpo.Mobile,
                Email=jalvoniaIpo.Email,
                CashRate=jalvoniaIpo.CashRate
            };
            // Unlike the deposit methods, this one never sets or defaults ClientIp; only UserIp
            // falls back to AspNetUtil.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();

            // Only CurrencyId "MXN" gets extra handling; any other value, including null, skips
            // the switch and is posted as built.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    // Both checks throw CustomException before SetIpoData or the post, so an MXN
                    // withdrawal with a blank bankCardName or bankCardNo never reaches the
                    // service.
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    // For MXN, the caller's Mobile and Email are always overwritten with these
                    // fixed values, whatever was passed in.
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            // Called after the MXN adjustments, so the object it receives already holds the final
            // Mobile and Email.
            SetIpoData(ipo);
            var rsp = await PostJson<DollarProxyPayIpo, DollarProxyPayDto>(ipo, "api/bank/dollarpay/cash");
            return rsp;
        }



        /// <summary>
        /// 美钞支付下单（充值）-2
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<DollarCommonPayDto>> DollarPay2(JalvoniaDollarCommonPayIpo jalvoniaIpo)
        {
            // Same mapping as DollarPay, where only BankId "dollarpay2" and the endpoint differ. A
            // field added to one deposit mapping is not carried by the other unless it is added
            // there too.
            var ipo = new DollarCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "dollarpay2",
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
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            SetIpoData(ipo);
            var rsp = await PostJson<DollarCommonPayIpo, DollarCommonPayDto>(ipo, "api/bank/dollarpay2/pay2");
            LogUtil.Info($"rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rsp, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rsp;
        }
        /// <summary>
        /// 美钞支付下单（体现）-2
        /// </summary>
        /// <param name="jalvoniaIpo"></param>
        /// <returns></returns>
        public async Task<ApiResult<DollarProxyPayDto>> DollarCash2(JalvoniaDollarProxyPayIpo jalvoniaIpo)
        {
            // Mirrors DollarCash with BankId "dollarpay2": AppOrderId again reuses CashAuditId and
            // ReceiveBonus is 0.
            var ipo = new DollarProxyPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = jalvoniaIpo.CashAuditId,

                bankCardName = jalvoniaIpo.BankCardName,
                bankCardNo = jalvoniaIpo.BankCardNo,
                bankCardType = jalvoniaIpo.BankCardType,
                bankCode = jalvoniaIpo.BankCode,
                BankId = "dollarpay2",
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
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();

            // Same MXN rule as DollarCash: a blank bankCardName or bankCardNo throws before
            // posting, and Mobile/Email are replaced with the fixed values below.
            switch (ipo.CurrencyId)
            {
                case "MXN":
                    if (string.IsNullOrWhiteSpace(ipo.bankCardName)) throw new CustomException("墨西哥支付bankCardName不能为空！");
                    if (string.IsNullOrWhiteSpace(ipo.bankCardNo)) throw new CustomException("墨西哥支付bankCardNo不能为空！");
                    ipo.Mobile = "0123456789";
                    ipo.Email = "test@qq.com";
                    break;
            }

            SetIpoData(ipo);
            // Returns the service result without logging it, unlike DollarPay2.
            var rsp = await PostJson<DollarProxyPayIpo, DollarProxyPayDto>(ipo, "api/bank/dollarpay2/cash2");
            return rsp;
        }

    }
}
