namespace Norrarel
{
	/// <summary>
	/// Property panel of the power switch (InterPotenza): the same fields as UTrasformatore's.
	/// </summary>
	public class UInterPotenza : UTrasformatore
	{
	}
}
