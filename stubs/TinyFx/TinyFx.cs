// Stand-in for the TinyFx framework, which no registry serves: only the members this project calls.
using Newtonsoft.Json;

namespace TinyFx;

/// <summary>
/// 业务异常：消息给调用方看
/// </summary>
public class CustomException : Exception
{
    public CustomException(string message) : base(message) { }
}

public static class SerializerUtil
{
    public static string SerializeJsonNet(object value, JsonSerializerSettings settings)
        => JsonConvert.SerializeObject(value, settings);
}
