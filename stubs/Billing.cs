// Stand-in for the app store's billing service, which is not to be had here. It answers every
// purchase unpaid; no start, setting or test makes it pay.
public static class Billing
{
	public static bool Purchase(string productId)
	{
		return false;
	}
}
