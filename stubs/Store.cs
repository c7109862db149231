// Stand-in for the in-app billing service, which is not rebuilt: every purchase answers unpaid.
// Only a test's own call may set answersPaid; the game and the example never do. It grants nothing.
public static class Store
{
	public static bool answersPaid;

	public static bool Purchase(string sku)
	{
		return answersPaid;
	}
}
