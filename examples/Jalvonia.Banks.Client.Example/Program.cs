/*
 * A console walk-through of two bank clients: each call is awaited in turn and printed as a
 * success flag plus either order details or the service message, and the final Kilipay withdrawal
 * reports a CustomException instead of printing a result.
 */
using Jalvonia.Banks.Client.BLL.BFPay;
using Jalvonia.Banks.Client.BLL.Kilipay;
using Jalvonia.Banks.Client.Model.BFPay;
using TinyFx;
using TinyFx.AspNet;

// The app's part: create the clients and call them; the banks service's address is in appsettings.json.
var kilipay = new KilipayClient();
var bfpay = new BFPayClient();

var pay = await kilipay.KiliPay(new JalvoniaKiliCommonPayIpo
{
    Amount = 100.50m, UserIp = "127.0.0.1", AppId = "demo", UserId = "u1001", CurrencyId = "BRL", CountryId = "BR",
});
// The detail string is built even when the call fails, so a null Result has to yield an empty
// string rather than a null dereference.
Print("KiliPay", pay, pay.Result == null ? "" : $"OrderId={pay.Result.OrderId} Amount={pay.Result.Amount} PayUrl={pay.Result.PayUrl}");

var cash = await bfpay.BFCash(new JalvoniaBFPayProxyPayIpo
{
    Amount = 42m, UserIp = "127.0.0.1", AppId = "demo", UserId = "u1001", CashAuditId = "audit-1", CurrencyId = "BRL",
    CountryId = "BR", BankCardName = "Maria Silva", BankCardNo = "12345678", BankCode = "001",
});
Print("BFCash", cash, cash.Result == null ? "" : $"OrderId={cash.Result.OrderId} Amount={cash.Result.Amount}");

var banks = await bfpay.BankList(new JalvoniaBFPayBankListIpo { AppId = "demo", UserId = "u1001", CountryId = "BR" });
// A null bank list becomes an empty collection, so string.Join prints nothing instead of throwing.
Print("BankList BR", banks, string.Join(", ", banks.Result?.Select(b => $"{b.BankCode} {b.BankName}") ?? []));

// Only CustomException is caught here; any other exception ends the program, and the value
// KiliCash returns is ignored.
try
{
    await kilipay.KiliCash(new JalvoniaKiliProxyPayIpo
    {
        Amount = 42m, AppId = "demo", UserId = "u1001", CashAuditId = "audit-2", CurrencyId = "MXN", CountryId = "MX",
        BankCardName = "", BankCardNo = "12345678",
    });
}
catch (CustomException ex)
{
    Console.WriteLine($"KiliCash MXN: CustomException: {ex.Message}");
}

static void Print<T>(string call, ApiResult<T> ret, string result)
    => Console.WriteLine($"{call}: Success={ret.Success} {(ret.Success ? result : ret.Message)}");
