// Stand-in for the platform's banks service (a payment gateway, not rebuilt here): it answers the
// clients' orders with results computed from each request, so that the library runs end to end.
// Start: dotnet run --project stubs/BanksService --urls http://127.0.0.1:5080
using System.Text.Json;
using System.Text.Json.Nodes;
using TinyFx.AspNet;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var banks = JsonSerializer.Deserialize<Dictionary<string, JsonArray>>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "banks.json")));

ApiResult<object> Fail(string message) => new() { Success = false, Code = "Error", Message = message };
ApiResult<object> Ok(object result) => new() { Success = true, Code = "OK", Result = result };

app.MapPost("/api/bank/{bank}/{action}", (string bank, string action, JsonObject body, HttpRequest request) =>
{
    var bankId = (string)body["BankId"];
    if (bankId != bank)
        return Fail($"BankId '{bankId}' is not the bank of the route '{bank}'");
    if (action == "banklist")
        return Ok(banks.GetValueOrDefault((string)body["CountryId"] ?? "") ?? new JsonArray());

    var deposit = action.StartsWith("pay");
    if (!deposit && !action.StartsWith("cash"))
        return Fail($"unknown action '{action}'");
    var amount = (decimal?)body["Amount"] ?? 0;
    if (amount <= 0)
        return Fail($"amount {amount} must be greater than 0");

    var orderId = Guid.NewGuid().ToString("N");
    return deposit
        ? Ok(new { OrderId = orderId, Amount = amount, PayUrl = $"{request.Scheme}://{request.Host}/pay/{orderId}" })
        : Ok(new { OrderId = orderId, Amount = amount });
});

app.Run();
