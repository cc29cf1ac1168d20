// Stand-in for the TinyFx framework, which no registry serves: only the members this project calls.
namespace TinyFx.Logging;

public static class LogUtil
{
    public static void Info(string message) => Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} INFO {message}");
}
