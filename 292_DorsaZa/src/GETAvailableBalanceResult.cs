namespace DorsaZa
{
	/// <summary>
	/// One row of BalanceCheck_Response's available balances, which no part holds; its columns are not in the code.
	/// </summary>
	public class GETAvailableBalanceResult
	{
	}
}
