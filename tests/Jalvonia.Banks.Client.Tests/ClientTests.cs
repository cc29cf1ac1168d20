/*
 * Shared helpers for the client tests. Each test's construction resets the recording listener,
 * whose first use starts it and sets ServiceClients:jalvonia.banks to its address. Call finds a
 * client method by name, builds its single request argument, lets the test fill it, and awaits the
 * method. It then returns the last recorded path and JSON body together with the method's result
 * as dynamic. Deposit and Withdrawal fill a standard request and check the fields sent and the
 * default answer. Methods lists client methods for the rule theories.
 */
using Jalvonia.Banks.Client.BLL;
using Jalvonia.Banks.Client.Model.BFPay;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalvonia.Banks.Client.Tests;

/// <summary>
/// Calls a client method by name, as an app calls it, and reads what reached the banks listener.
/// </summary>
public abstract class ClientTests
{
    protected const string UserIp = "203.0.113.9";

    /// <summary>
    /// Touching BanksListener runs its static constructor on first use, which sets the environment
    /// variable; it must run before the first client loads BaseClient's configuration, which is
    /// built only once.
    /// </summary>
    protected ClientTests() => BanksListener.Reset();

    /// <summary>
    /// jalvonia.banks is the client name whose address the listener sets.
    /// </summary>
    protected static object NewClient(Type clientType) => Activator.CreateInstance(clientType, "jalvonia.banks")!;

    /// <summary>Creates the method's request, lets <paramref name="fill"/> set it, calls and awaits the method.</summary>
    protected static async Task<(string Path, JObject Sent, dynamic Ret)> Call(object client, string method, Action<object> fill)
    {
        var m = client.GetType().GetMethod(method)!;
        var ipo = Activator.CreateInstance(m.GetParameters()[0].ParameterType)!;
        fill(ipo);
        var task = (Task)m.Invoke(client, [ipo])!;
        await task;
        // The last entry is this call's request, because tests run one at a time and Reset cleared
        // the list.
        var (path, sent) = BanksListener.Requests[^1];
        // Result is read by reflection from the awaited Task, so the method must return a Task
        // with a result.
        return (path, sent, task.GetType().GetProperty("Result")!.GetValue(task)!);
    }

    /// <summary>Fills a deposit or withdrawal request as the platform does.</summary>
    protected static void Fill(object ipo, string currency = "BRL", string userIp = UserIp, string cardName = "Ana Lima", string cardNo = "0012345")
    {
        switch (ipo)
        {
            case JalvoniaCommonPayIpo pay:
                (pay.Amount, pay.UserIp, pay.AppId, pay.UserId, pay.CurrencyId, pay.CountryId, pay.BizEnum) = (12.5m, userIp, "app1", "user1", currency, "BR", 1);
                (pay.Name, pay.Phone, pay.Email) = ("Ana", "555", "ana@mail.test");
                break;
            case JalvoniaProxyPayIpo cash:
                (cash.Amount, cash.UserIp, cash.AppId, cash.UserId, cash.CurrencyId, cash.CountryId) = (12.5m, userIp, "app1", "user1", currency, "BR");
                (cash.CashAuditId, cash.BankCardName, cash.BankCardNo, cash.BankCode, cash.Mobile, cash.Email) = ("audit-7", cardName, cardNo, "001", "555", "ana@mail.test");
                // Only BFPay withdrawal requests have BizEnum; 1 is a value the BFPay MXN rule
                // lets through.
                if (cash is JalvoniaBFPayProxyPayIpo bf) bf.BizEnum = 1;
                break;
        }
    }

    /// <summary>The public methods of the clients that take a request of type <paramref name="ipo"/>.</summary>
    public static TheoryData<Type, string> Methods(Type ipo, Type only, string except)
    {
        var data = new TheoryData<Type, string>();
        // Only exported subclasses of BaseClient, narrowed to only when it is given; methods named
        // except are skipped, and the single parameter need only be assignable to ipo, so channel
        // subclasses of the request type match.
        foreach (var type in typeof(BaseClient).Assembly.GetExportedTypes().Where(t => t.IsSubclassOf(typeof(BaseClient)) && (only == null || t == only)))
            foreach (var m in type.GetMethods().Where(m => m.Name != except && m.GetParameters() is [var p] && ipo.IsAssignableFrom(p.ParameterType)))
                data.Add(type, m.Name);
        return data;
    }

    protected static async Task Deposit(Type clientType, string method, string bankId, string route)
    {
        var (path, sent, ret) = await Call(NewClient(clientType), method, o => Fill(o));
        AssertSent(path, sent, bankId, route);
        // Deposits send no AppOrderId and repeat the user IP as ClientIp.
        Assert.Null((string)sent["AppOrderId"]);
        Assert.Equal(UserIp, (string)sent["ClientIp"]);
        AssertAnswer(ret);
        Assert.Equal("http://pay.test/ord-1", (string)ret.Result.PayUrl);
    }

    protected static async Task Withdrawal(Type clientType, string method, string bankId, string route)
    {
        var (path, sent, ret) = await Call(NewClient(clientType), method, o => Fill(o));
        AssertSent(path, sent, bankId, route);
        // The cash audit id travels twice, as AppOrderId and CashAuditId, and the card fields
        // arrive under lower-camel names.
        Assert.Equal("audit-7", (string)sent["AppOrderId"]);
        Assert.Equal("audit-7", (string)sent["CashAuditId"]);
        Assert.Equal(("Ana Lima", "0012345", "001"), ((string)sent["bankCardName"], (string)sent["bankCardNo"], (string)sent["bankCode"]));
        Assert.Equal(("555", "ana@mail.test"), ((string)sent["Mobile"], (string)sent["Email"]));
        AssertAnswer(ret);
    }

    static void AssertSent(string path, JObject sent, string bankId, string route)
    {
        Assert.Equal("/" + route, path);
        Assert.Equal(bankId, (string)sent["BankId"]);
        Assert.Equal(12.5m, (decimal)sent["Amount"]);
        Assert.Equal((UserIp, "app1", "user1", "BRL", "BR"),
            ((string)sent["UserIp"], (string)sent["AppId"], (string)sent["UserId"], (string)sent["CurrencyId"], (string)sent["CountryId"]));
        // Fill sets no RequestUUID, so a non-empty value shows the client filled it.
        Assert.False(string.IsNullOrEmpty((string)sent["RequestUUID"]));
    }

    static void AssertAnswer(dynamic ret)
    {
        Assert.True((bool)ret.Success);
        Assert.Equal("ord-1", (string)ret.Result.OrderId);
        // ord-1 and 99.5 come from the listener's DefaultAnswer, not from the 12.5 that was sent.
        Assert.Equal(99.5m, (decimal)ret.Result.Amount);
    }
}
