// Stand-in for the TinyFx framework, which no registry serves: only the members this project calls.
using Microsoft.AspNetCore.Http;

namespace TinyFx.AspNet;

public static class AspNetUtil
{
    /// <summary>
    /// 当前请求的客户端IP（IPv4 映射的 IPv6 地址取其 IPv4），不在请求中时为null。
    /// 请求由 HttpContextAccessor 取得：应用须注册 services.AddHttpContextAccessor()
    /// </summary>
    public static string GetRemoteIpString()
        => new HttpContextAccessor().HttpContext?.Connection.RemoteIpAddress is { } ip
            ? (ip.IsIPv4MappedToIPv6 ? ip.MapToIPv4() : ip).ToString() : null;
}

/// <summary>
/// 接口返回结果
/// </summary>
public class ApiResult<T>
{
    public bool Success { get; set; }
    public string Code { get; set; }
    public string Message { get; set; }
    public T Result { get; set; }
}
