/*
 * Base for the bank clients: each instance resolves its service address under
 * ServiceClients:{clientName} from configuration read once per process (appsettings.json, then
 * environment variables, which win). SetIpoData fills a missing RequestUUID, and PostJson posts
 * JSON through one shared HttpClient and returns the service's ApiResult.
 */
using System.Text;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using TinyFx.AspNet;

namespace Jalvonia.Banks.Client.BLL;
/// <summary>
/// 银行服务客户端：地址取自调用方配置 ServiceClients:{clientName}
/// </summary>
public abstract class BaseClient
{
    private static readonly HttpClient _http = new();
    private static readonly IConfiguration _config = new ConfigurationBuilder()
        .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), optional: true)
        .AddEnvironmentVariables()
        .Build();
    private readonly Uri _baseUri;

    protected BaseClient(string clientName)
    {
        var address = _config[$"ServiceClients:{clientName}"]
            ?? throw new InvalidOperationException($"未配置银行服务地址 ServiceClients:{clientName}");
        _baseUri = new Uri(address.TrimEnd('/') + "/");
    }

    /// <summary>
    /// 发送前补全订单：RequestUUID 可不填，为空时生成
    /// </summary>
    protected void SetIpoData(BaseIpo ipo)
    {
        if (string.IsNullOrWhiteSpace(ipo.RequestUUID))
            ipo.RequestUUID = Guid.NewGuid().ToString("N");
    }

    protected async Task<ApiResult<TDto>> PostJson<TIpo, TDto>(TIpo ipo, string url)
    {
        var content = new StringContent(JsonConvert.SerializeObject(ipo), Encoding.UTF8, "application/json");
        using var rsp = await _http.PostAsync(new Uri(_baseUri, url), content);
        // An empty body deserializes to null, so the status fills Code and Message (503 gives
        // "503", "Service Unavailable"); a parsed body is returned whatever the status.
        return JsonConvert.DeserializeObject<ApiResult<TDto>>(await rsp.Content.ReadAsStringAsync())
            ?? new ApiResult<TDto> { Code = ((int)rsp.StatusCode).ToString(), Message = rsp.ReasonPhrase };
    }
}
