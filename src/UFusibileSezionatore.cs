namespace Norrarel
{
	/// <summary>
	/// Property panel of the fuse disconnector (FusibileSezionatore): the same fields as UFusibile's.
	/// </summary>
	public class UFusibileSezionatore : UFusibile
	{
	}
}
