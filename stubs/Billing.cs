// Stand-in for the app store's billing service, which is not rebuilt here: every purchase answers
// unpaid. Only a test's own call may set paid.
public static class Billing
{
	public static bool paid;

	public static bool Purchase(string product)
	{
		System.Console.WriteLine("Billing: " + product + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
