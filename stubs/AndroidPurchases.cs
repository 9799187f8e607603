// Stand-in for the Android billing plugin's AndroidPurchases: there is no store here, so every product is unpaid.
using System.Collections.Generic;

public static class AndroidPurchases
{
	static readonly HashSet<string> bought = new HashSet<string>();

	public static void Load()
	{
	}

	public static bool HasPurchased(string productId)
	{
		return bought.Contains(productId);
	}

	// Only the tests can call this (InternalsVisibleTo), to try a bought product
	internal static void SetPurchasedForTest(string productId, bool purchased)
	{
		if (purchased) bought.Add(productId);
		else bought.Remove(productId);
	}
}
