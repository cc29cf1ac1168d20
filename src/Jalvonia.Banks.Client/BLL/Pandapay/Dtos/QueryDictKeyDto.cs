/*
 * Wraps a single QueryDictKeyItemModel as Data, alongside a status string.
 */
namespace Jalvonia.Banks.Client.BLL.Pandapay;
public class QueryDictKeyDto
{
    public QueryDictKeyItemModel Data { get; set; }
    public string Status { get; set; }  
}
