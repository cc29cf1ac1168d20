/*
 * Maps a caller's coin payment request onto an internal CoinCommonPayIpo tagged with BankId
 * "coinpay". It fills any blank IP fields from AspNetUtil.GetRemoteIpString, passes the object
 * through the base SetIpoData, posts it as JSON to api/bank/coinpay/pay, then logs the response
 * and returns it unchanged.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using TinyFx.AspNet;
using TinyFx.Logging;

namespace Jalvonia.Banks.Client.BLL.Coinpay
{

    /// <summary>
    /// Request body for the coinpay endpoint, made of BaseIpo plus ClientIp and BizEnum; the
    /// default of 1 only applies when BizEnum is not assigned, and CoinPay always copies it from
    /// the caller.
    /// </summary>
    internal class CoinCommonPayIpo : BaseIpo
    {
        /// <summary>
        /// 用户IP
        /// </summary>
        public string ClientIp { get; set; }

        /// <summary>
        /// 业务枚举 1:充值订单 2:提现订单
        /// </summary>
        public int BizEnum { get; set; } = 1;
    }


    public class CoinpayClient : BaseClient
    {
        public CoinpayClient(string clientName = "jalvonia.banks") : base(clientName) { }
        public async Task<ApiResult<CoinCommonPayDto>> CoinPay(JalvoniaCoinCommonPayIpo jalvoniaIpo)
        {
            var ipo = new CoinCommonPayIpo
            {
                Amount = jalvoniaIpo.Amount,
                ClientIp = jalvoniaIpo.UserIp,
                UserIp = jalvoniaIpo.UserIp,
                AppId = jalvoniaIpo.AppId,
                AppOrderId = null,
                BankId = "coinpay",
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
                IsAddBalance = jalvoniaIpo.IsAddBalance
            };
            // UserIp and ClientIp both come from jalvoniaIpo.UserIp, so they are blank together;
            // for example, a caller IP of "  " makes both take the AspNetUtil value.
            if (string.IsNullOrWhiteSpace(ipo.UserIp)) ipo.UserIp = AspNetUtil.GetRemoteIpString();
            if (string.IsNullOrWhiteSpace(ipo.ClientIp)) ipo.ClientIp = AspNetUtil.GetRemoteIpString();
            SetIpoData(ipo);
            var rsp = await PostJson<CoinCommonPayIpo, CoinCommonPayDto>(ipo, "api/bank/coinpay/pay");
            // PreserveReferencesHandling.Objects makes Newtonsoft.Json write $id/$ref markers, so
            // an object reached twice in the response is logged once rather than repeated or
            // looping.
            LogUtil.Info($"rsp:" + TinyFx.SerializerUtil.SerializeJsonNet(rsp, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects }));
            return rsp;
        }




    }
}
