using UnityEngine;

/// <summary>
/// A selection list on the menu whose items can be bought; SelectionMenu drives it through this type.
/// </summary>
public abstract class ContentHandler : MonoBehaviour
{
	public abstract void InitContent();
	public abstract void RefreshAfterPurchase(GameObject o);
	public abstract void RefreshIgnorePurchase();
}
