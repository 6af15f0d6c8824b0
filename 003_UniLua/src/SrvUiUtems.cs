using System.Collections.Generic;

/// <summary>
/// One page of the server list.
/// </summary>
public class SrvUiUtems
{
    public List<SrvUiItem> SrvUiUtemList = new List<SrvUiItem>();
}
