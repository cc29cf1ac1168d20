// Stand-in for the TinyFx framework, which no registry serves: only the members this project calls.
using Microsoft.AspNetCore.Http;

namespace TinyFx.AspNet;

public static class AspNetUtil
{
    /// <summary>
    /// 当前请求的客户端IP，不在请求中时为null
    /// </summary>
    public static string GetRemoteIpString()
        => new HttpContextAccessor().HttpContext?.Connection.RemoteIpAddress?.ToString();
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
