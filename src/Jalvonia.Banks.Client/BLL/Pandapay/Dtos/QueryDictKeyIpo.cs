/*
 * Internal request type that adds one query key string to BaseIpo.
 */
namespace Jalvonia.Banks.Client.BLL.Pandapay;
internal class QueryDictKeyIpo : BaseIpo
{
    public string QueryKey { get; set; }
}
