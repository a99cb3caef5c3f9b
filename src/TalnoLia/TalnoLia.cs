/*
 * Declares the result values a transaction step reports.
 */
namespace TalnoLia
{
	//----------------------------------------------------
	public enum ETransactionResult
	{
		ER_Progress,
		ER_Done,
		ER_Max,
	}
}
