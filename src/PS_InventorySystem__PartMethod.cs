/*
 * Holds two pieces of data: a request carrying an inventory name, and a component holding a
 * template name.
 */
using UnityEngine;

public class PS_InventorySystem____CreateRequest
{
	public string IvenName = string.Empty;

	public PS_InventorySystem____CreateRequest(string _IvenName)
	{
		IvenName = _IvenName;
	}
}

public class PS_InventorySystem____MoveUnit : MonoBehaviour
{
	public string CreateTemplete = string.Empty;
}
