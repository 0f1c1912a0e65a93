namespace Norrarel
{
	/// <summary>
	/// Property panel of the isolation transformer (TrafoIsol): the same fields as UTrasformatore's.
	/// </summary>
	public class UTrafoIsol : UTrasformatore
	{
	}
}
