/*
 * Internal request type that adds an optional account name and tax id to BaseIpo.
 */
namespace Jalvonia.Banks.Client.BLL.Pandapay;
internal class PandapayIpo:BaseIpo
{
    public string? AccName { get; set; }
    public string? TaxId { get; set; }
}
