namespace Norrarel
{
    /// <summary>
    /// Type of Commons.Selector; nothing reads or writes it.
    /// </summary>
    public class Selector
    {
    }
}
