using UnityEngine;

/// <summary>
/// Sits on the object tagged "inapppricedetails" and keeps the text the store listener sends, which
/// the buy popups show.
/// </summary>
[System.Serializable]
public class InappDetails : MonoBehaviour
{
	public static string priceToDisplay = string.Empty;

	public virtual void StoreInappPrice (string price)
	{
		priceToDisplay = price;
	}
}
