/*
 * Checks rules shared across channels, with each theory driven by Methods over the exported
 * clients. MXN withdrawals need card details, and MXN sends replace contact fields with fixed
 * values. BFPay has MXN-specific BizEnum rules, an empty UserIp is taken from the current request,
 * and failed answers are returned unchanged.
 */
using System.Net;
using Jalvonia.Banks.Client.BLL;
using Jalvonia.Banks.Client.BLL.Atupay;
using Jalvonia.Banks.Client.BLL.BFPay;
using Jalvonia.Banks.Client.BLL.Kilipay;
using Jalvonia.Banks.Client.Model.BFPay;
using Microsoft.AspNetCore.Http;
using TinyFx;
using Xunit;

namespace Jalvonia.Banks.Client.Tests;

/// <summary>
/// The rules that the jobs rest on: MXN checks and fixed values, the remote IP, and answers that fail.
/// </summary>
public class RuleTests : ClientTests
{
    /// <summary>
    /// AtuCash is left out by name; the MXN rule is checked on every other withdrawal method.
    /// </summary>
    [Theory]
    [MemberData(nameof(Methods), typeof(JalvoniaProxyPayIpo), null, nameof(AtupayClient.AtuCash))]
    public async Task MxnWithdrawalNeedsBankCardAndIsSentWithFixedMobileAndEmail(Type clientType, string method)
    {
        var client = NewClient(clientType);
        // A whitespace card name or an empty card number throws before anything is posted, which
        // the empty Requests list confirms.
        await Assert.ThrowsAsync<CustomException>(() => Call(client, method, o => Fill(o, "MXN", cardName: " ")));
        await Assert.ThrowsAsync<CustomException>(() => Call(client, method, o => Fill(o, "MXN", cardNo: "")));
        Assert.Empty(BanksListener.Requests);

        var (_, sent, _) = await Call(client, method, o => Fill(o, "MXN"));
        Assert.Equal(("0123456789", "test@qq.com"), ((string)sent["Mobile"], (string)sent["Email"]));
    }

    [Theory]
    [MemberData(nameof(Methods), typeof(JalvoniaCommonPayIpo), typeof(BFPayClient), null)]
    public async Task BFPayMxnDepositIsSentWithBizEnum4AndFixedContact(Type clientType, string method)
    {
        // Fill sets BizEnum 1 and Ana's contact; an MXN deposit to BFPay arrives with 4 and the
        // fixed contact instead.
        var (_, sent, _) = await Call(NewClient(clientType), method, o => Fill(o, "MXN"));
        Assert.Equal((4, "testabc", "0123456789", "test@qq.com"),
            ((int)sent["BizEnum"], (string)sent["Name"], (string)sent["Phone"], (string)sent["Email"]));
    }

    [Theory]
    [MemberData(nameof(Methods), typeof(JalvoniaProxyPayIpo), typeof(BFPayClient), null)]
    public async Task BFPayMxnWithdrawalNeedsBizEnum1Or3(Type clientType, string method)
    {
        // Fill's BizEnum 1 is overwritten with 2, which is refused before sending.
        var ex = await Assert.ThrowsAsync<CustomException>(() => Call(NewClient(clientType), method, o =>
        {
            Fill(o, "MXN");
            ((JalvoniaBFPayProxyPayIpo)o).BizEnum = 2;
        }));
        Assert.Contains("BizEnum", ex.Message);
        Assert.Empty(BanksListener.Requests);
    }

    [Theory]
    [MemberData(nameof(Methods), typeof(JalvoniaCommonPayIpo), null, null)]
    [MemberData(nameof(Methods), typeof(JalvoniaProxyPayIpo), null, null)]
    public async Task EmptyUserIpTakesTheRequestsRemoteIp(Type clientType, string method)
    {
        // HttpContextAccessor keeps the context in storage shared across instances in this async
        // flow, so the new accessor that GetRemoteIpString creates sees this connection.
        new HttpContextAccessor { HttpContext = new DefaultHttpContext { Connection = { RemoteIpAddress = IPAddress.Parse("198.51.100.4") } } };
        var (_, sent, _) = await Call(NewClient(clientType), method, o => Fill(o, userIp: ""));
        Assert.Equal("198.51.100.4", (string)sent["UserIp"]);
        // Only requests that carry a ClientIp field are checked for it.
        if (sent.ContainsKey("ClientIp"))
            Assert.Equal("198.51.100.4", (string)sent["ClientIp"]);

        // a dual-mode socket gives an IPv4 client as ::ffff:a.b.c.d
        new HttpContextAccessor { HttpContext = new DefaultHttpContext { Connection = { RemoteIpAddress = IPAddress.Parse("::ffff:198.51.100.5") } } };
        (_, sent, _) = await Call(NewClient(clientType), method, o => Fill(o, userIp: ""));
        // The mapped IPv6 form comes back as plain IPv4.
        Assert.Equal("198.51.100.5", (string)sent["UserIp"]);
    }

    [Fact]
    public async Task FailedAnswerComesBackAsItIs()
    {
        // A well-formed failure answer is passed through unchanged, with Result left null.
        BanksListener.Answer = """{"Success":false,"Code":"Error","Message":"amount must be greater than 0"}""";
        var (_, _, ret) = await Call(new KilipayClient(), nameof(KilipayClient.KiliPay), o => Fill(o));
        Assert.False((bool)ret.Success);
        Assert.Equal("amount must be greater than 0", (string)ret.Message);
        Assert.Null(ret.Result);

        (BanksListener.Answer, BanksListener.Status) = ("", 503);
        (_, _, ret) = await Call(new KilipayClient(), nameof(KilipayClient.KiliPay), o => Fill(o));
        // An empty body with status 503 deserializes to null, so PostJson builds the result from
        // the status code and reason phrase.
        Assert.False((bool)ret.Success);
        Assert.Equal(("503", "Service Unavailable"), ((string)ret.Code, (string)ret.Message));
    }
}
