/*
 * Checks, method by method, the route and bank id that each channel client sends for deposits,
 * withdrawals and BFPay bank lists. Each row names a client method, the BankId expected in the
 * body and the path expected at the listener. The shared Deposit and Withdrawal helpers check the
 * rest of the sent fields and the answer.
 */
using Jalvonia.Banks.Client.BLL.Atupay;
using Jalvonia.Banks.Client.BLL.Betcatpay;
using Jalvonia.Banks.Client.BLL.BFPay;
using Jalvonia.Banks.Client.BLL.Cashpay;
using Jalvonia.Banks.Client.BLL.Coinpay;
using Jalvonia.Banks.Client.BLL.Dollarpay;
using Jalvonia.Banks.Client.BLL.Kilipay;
using Jalvonia.Banks.Client.BLL.Quanqiupay;
using Xunit;

namespace Jalvonia.Banks.Client.Tests;

/// <summary>
/// One test per job: each channel's deposit or withdrawal reaches its route with its bank id and the caller's fields.
/// </summary>
public class JobTests : ClientTests
{
    /// <summary>
    /// Atupay has one deposit method, sent to the pay action under bank id atupay.
    /// </summary>
    [Fact]
    public Task AtupayDeposit() => Deposit(typeof(AtupayClient), nameof(AtupayClient.AtuPay), "atupay", "api/bank/atupay/pay");

    /// <summary>
    /// Atupay's withdrawal uses the cash action of the same bank id.
    /// </summary>
    [Fact]
    public Task AtupayWithdrawal() => Withdrawal(typeof(AtupayClient), nameof(AtupayClient.AtuCash), "atupay", "api/bank/atupay/cash");

    /// <summary>
    /// Each numbered Betcatpay method carries its number twice: BetcatPay2 sends bank id betcatpay2
    /// to the action pay2, while the unnumbered one uses plain pay.
    /// </summary>
    [Theory]
    [InlineData(nameof(BetcatpayClient.BetcatPay), "betcatpay", "api/bank/betcatpay/pay")]
    [InlineData(nameof(BetcatpayClient.BetcatPay2), "betcatpay2", "api/bank/betcatpay2/pay2")]
    [InlineData(nameof(BetcatpayClient.BetcatPay3), "betcatpay3", "api/bank/betcatpay3/pay3")]
    public Task BetcatpayDeposit(string method, string bankId, string route) => Deposit(typeof(BetcatpayClient), method, bankId, route);

    /// <summary>
    /// Withdrawals follow the same numbering, so BetcatCash3 goes to betcatpay3/cash3.
    /// </summary>
    [Theory]
    [InlineData(nameof(BetcatpayClient.BetcatCash), "betcatpay", "api/bank/betcatpay/cash")]
    [InlineData(nameof(BetcatpayClient.BetcatCash2), "betcatpay2", "api/bank/betcatpay2/cash2")]
    [InlineData(nameof(BetcatpayClient.BetcatCash3), "betcatpay3", "api/bank/betcatpay3/cash3")]
    public Task BetcatpayWithdrawal(string method, string bankId, string route) => Withdrawal(typeof(BetcatpayClient), method, bankId, route);

    /// <summary>
    /// The unnumbered BFPay deposit differs from the other channels: bank id bfpay but action pay2;
    /// the numbered ones run from 3 to 8, e.g. BFPay5 to bfpay5/pay5.
    /// </summary>
    [Theory]
    [InlineData(nameof(BFPayClient.BFPay), "bfpay", "api/bank/bfpay/pay2")]
    [InlineData(nameof(BFPayClient.BFPay3), "bfpay3", "api/bank/bfpay3/pay3")]
    [InlineData(nameof(BFPayClient.BFPay4), "bfpay4", "api/bank/bfpay4/pay4")]
    [InlineData(nameof(BFPayClient.BFPay5), "bfpay5", "api/bank/bfpay5/pay5")]
    [InlineData(nameof(BFPayClient.BFPay6), "bfpay6", "api/bank/bfpay6/pay6")]
    [InlineData(nameof(BFPayClient.BFPay7), "bfpay7", "api/bank/bfpay7/pay7")]
    [InlineData(nameof(BFPayClient.BFPay8), "bfpay8", "api/bank/bfpay8/pay8")]
    public Task BFPayDeposit(string method, string bankId, string route) => Deposit(typeof(BFPayClient), method, bankId, route);

    /// <summary>
    /// As with deposits, BFCash sends bank id bfpay to the action cash2, and BFCash3 to BFCash8
    /// each go to their own numbered bank and action.
    /// </summary>
    [Theory]
    [InlineData(nameof(BFPayClient.BFCash), "bfpay", "api/bank/bfpay/cash2")]
    [InlineData(nameof(BFPayClient.BFCash3), "bfpay3", "api/bank/bfpay3/cash3")]
    [InlineData(nameof(BFPayClient.BFCash4), "bfpay4", "api/bank/bfpay4/cash4")]
    [InlineData(nameof(BFPayClient.BFCash5), "bfpay5", "api/bank/bfpay5/cash5")]
    [InlineData(nameof(BFPayClient.BFCash6), "bfpay6", "api/bank/bfpay6/cash6")]
    [InlineData(nameof(BFPayClient.BFCash7), "bfpay7", "api/bank/bfpay7/cash7")]
    [InlineData(nameof(BFPayClient.BFCash8), "bfpay8", "api/bank/bfpay8/cash8")]
    public Task BFPayWithdrawal(string method, string bankId, string route) => Withdrawal(typeof(BFPayClient), method, bankId, route);

    /// <summary>
    /// Bank lists exist here for bfpay and bfpay3 to bfpay6; every one uses the unnumbered action
    /// banklist under its own bank id.
    /// </summary>
    [Theory]
    [InlineData(nameof(BFPayClient.BankList), "bfpay", "api/bank/bfpay/banklist")]
    [InlineData(nameof(BFPayClient.BankList3), "bfpay3", "api/bank/bfpay3/banklist")]
    [InlineData(nameof(BFPayClient.BankList4), "bfpay4", "api/bank/bfpay4/banklist")]
    [InlineData(nameof(BFPayClient.BankList5), "bfpay5", "api/bank/bfpay5/banklist")]
    [InlineData(nameof(BFPayClient.BankList6), "bfpay6", "api/bank/bfpay6/banklist")]
    public async Task BFPayBankList(string method, string bankId, string route)
    {
        // A list answer replaces the default order object; the next test's Reset restores it.
        BanksListener.Answer = """{"Success":true,"Result":[{"BankCode":"001","BankName":"Banco do Brasil"}]}""";
        // The bank-list request needs only CountryId, so it is set directly instead of through
        // Fill.
        var (path, sent, ret) = await Call(new BFPayClient(), method, o => ((JalvoniaBFPayBankListIpo)o).CountryId = "BR");
        Assert.Equal("/" + route, path);
        Assert.Equal((bankId, "BR"), ((string)sent["BankId"], (string)sent["CountryId"]));
        Assert.True((bool)ret.Success);
        // The result is the JSON array from the answer, read through dynamic indexing.
        Assert.Equal(("001", "Banco do Brasil"), ((string)ret.Result[0].BankCode, (string)ret.Result[0].BankName));
    }

    /// <summary>
    /// The unnumbered Cashpay deposit uses pay under cashpay, and CashPay2 to CashPay6 each go to
    /// their own numbered bank and action.
    /// </summary>
    [Theory]
    [InlineData(nameof(CashpayClient.CashPay), "cashpay", "api/bank/cashpay/pay")]
    [InlineData(nameof(CashpayClient.CashPay2), "cashpay2", "api/bank/cashpay2/pay2")]
    [InlineData(nameof(CashpayClient.CashPay3), "cashpay3", "api/bank/cashpay3/pay3")]
    [InlineData(nameof(CashpayClient.CashPay4), "cashpay4", "api/bank/cashpay4/pay4")]
    [InlineData(nameof(CashpayClient.CashPay5), "cashpay5", "api/bank/cashpay5/pay5")]
    [InlineData(nameof(CashpayClient.CashPay6), "cashpay6", "api/bank/cashpay6/pay6")]
    public Task CashpayDeposit(string method, string bankId, string route) => Deposit(typeof(CashpayClient), method, bankId, route);

    /// <summary>
    /// Cashpay's withdrawal methods are named CashCash with the same numbering, e.g. CashCash4 to
    /// cashpay4/cash4.
    /// </summary>
    [Theory]
    [InlineData(nameof(CashpayClient.CashCash), "cashpay", "api/bank/cashpay/cash")]
    [InlineData(nameof(CashpayClient.CashCash2), "cashpay2", "api/bank/cashpay2/cash2")]
    [InlineData(nameof(CashpayClient.CashCash3), "cashpay3", "api/bank/cashpay3/cash3")]
    [InlineData(nameof(CashpayClient.CashCash4), "cashpay4", "api/bank/cashpay4/cash4")]
    [InlineData(nameof(CashpayClient.CashCash5), "cashpay5", "api/bank/cashpay5/cash5")]
    [InlineData(nameof(CashpayClient.CashCash6), "cashpay6", "api/bank/cashpay6/cash6")]
    public Task CashpayWithdrawal(string method, string bankId, string route) => Withdrawal(typeof(CashpayClient), method, bankId, route);

    /// <summary>
    /// Coinpay has a deposit row here and no withdrawal row.
    /// </summary>
    [Fact]
    public Task CoinpayDeposit() => Deposit(typeof(CoinpayClient), nameof(CoinpayClient.CoinPay), "coinpay", "api/bank/coinpay/pay");

    /// <summary>
    /// Dollarpay has two deposit variants; the second goes to dollarpay2/pay2.
    /// </summary>
    [Theory]
    [InlineData(nameof(DollarpayClient.DollarPay), "dollarpay", "api/bank/dollarpay/pay")]
    [InlineData(nameof(DollarpayClient.DollarPay2), "dollarpay2", "api/bank/dollarpay2/pay2")]
    public Task DollarpayDeposit(string method, string bankId, string route) => Deposit(typeof(DollarpayClient), method, bankId, route);

    /// <summary>
    /// Withdrawal variants mirror them: dollarpay/cash and dollarpay2/cash2.
    /// </summary>
    [Theory]
    [InlineData(nameof(DollarpayClient.DollarCash), "dollarpay", "api/bank/dollarpay/cash")]
    [InlineData(nameof(DollarpayClient.DollarCash2), "dollarpay2", "api/bank/dollarpay2/cash2")]
    public Task DollarpayWithdrawal(string method, string bankId, string route) => Withdrawal(typeof(DollarpayClient), method, bankId, route);

    /// <summary>
    /// Kilipay deposits run from KiliPay to KiliPay4, numbered in both bank id and action.
    /// </summary>
    [Theory]
    [InlineData(nameof(KilipayClient.KiliPay), "kilipay", "api/bank/kilipay/pay")]
    [InlineData(nameof(KilipayClient.KiliPay2), "kilipay2", "api/bank/kilipay2/pay2")]
    [InlineData(nameof(KilipayClient.KiliPay3), "kilipay3", "api/bank/kilipay3/pay3")]
    [InlineData(nameof(KilipayClient.KiliPay4), "kilipay4", "api/bank/kilipay4/pay4")]
    public Task KilipayDeposit(string method, string bankId, string route) => Deposit(typeof(KilipayClient), method, bankId, route);

    /// <summary>
    /// KiliCash to KiliCash4 follow the same pattern with cash actions.
    /// </summary>
    [Theory]
    [InlineData(nameof(KilipayClient.KiliCash), "kilipay", "api/bank/kilipay/cash")]
    [InlineData(nameof(KilipayClient.KiliCash2), "kilipay2", "api/bank/kilipay2/cash2")]
    [InlineData(nameof(KilipayClient.KiliCash3), "kilipay3", "api/bank/kilipay3/cash3")]
    [InlineData(nameof(KilipayClient.KiliCash4), "kilipay4", "api/bank/kilipay4/cash4")]
    public Task KilipayWithdrawal(string method, string bankId, string route) => Withdrawal(typeof(KilipayClient), method, bankId, route);

    /// <summary>
    /// Quanqiupay has two deposit methods, to quanqiupay/pay and quanqiupay2/pay2.
    /// </summary>
    [Theory]
    [InlineData(nameof(QuanqiupayClient.QuanqiuPay), "quanqiupay", "api/bank/quanqiupay/pay")]
    [InlineData(nameof(QuanqiupayClient.QuanqiuPay2), "quanqiupay2", "api/bank/quanqiupay2/pay2")]
    public Task QuanqiupayDeposit(string method, string bankId, string route) => Deposit(typeof(QuanqiupayClient), method, bankId, route);

    /// <summary>
    /// Quanqiupay withdrawals map the same way, to quanqiupay/cash and quanqiupay2/cash2.
    /// </summary>
    [Theory]
    [InlineData(nameof(QuanqiupayClient.QuanqiuCash), "quanqiupay", "api/bank/quanqiupay/cash")]
    [InlineData(nameof(QuanqiupayClient.QuanqiuCash2), "quanqiupay2", "api/bank/quanqiupay2/cash2")]
    public Task QuanqiupayWithdrawal(string method, string bankId, string route) => Withdrawal(typeof(QuanqiupayClient), method, bankId, route);
}
