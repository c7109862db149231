/// <summary>
/// Holds the coins label that NumberOfCoins registers at its start, so that a purchase can refresh it.
/// </summary>
public static class AppController
{
	public static NumberOfCoins numberOfCoins;
}
