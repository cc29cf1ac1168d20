using Newtonsoft.Json;
using TinyFx;

namespace Jalvonia.Banks.Client.BLL.BFPay
{
    /// <summary>
    /// Internal, unlike BankCodeModel, so only this assembly can build this input.
    /// </summary>
    class BFPayBankListIpo : BaseIpo
    {
        /// <summary>
        /// Stays null unless the caller sets it.
        /// </summary>
        public string CountryId { get; set; }
    }

    /// <summary>
    /// 银行列表
    /// </summary>
    public class BankCodeModel
    {
        /// <summary>
        /// 银行编码
        /// </summary>
        public string BankCode { get; set; }
        /// <summary>
        /// 银行名称
        /// </summary>
        public string BankName { get; set; }
    }
}
