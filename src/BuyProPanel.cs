using UnityEngine;

/// <summary>
/// Message that offers the full version (days 12 and 22, off Android); ManagerLevelup sets its str.
/// </summary>
public class BuyProPanel : MessagePanel {
}
