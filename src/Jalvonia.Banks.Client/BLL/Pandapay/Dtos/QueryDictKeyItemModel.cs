/*
 * An empty public class that declares no properties or methods.
 */
namespace Jalvonia.Banks.Client.BLL.Pandapay;
public class QueryDictKeyItemModel
{
}
