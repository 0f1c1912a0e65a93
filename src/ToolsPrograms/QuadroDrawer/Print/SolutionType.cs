/*
 * Names four outcome levels for a solution, from None to SubOptimalSkipLevels.
 */
namespace Norrarel.ToolsPrograms.QuadroDrawer.Print
{
    public enum SolutionType
    {
        None,
        Optimal,
        RelativeOptimal,
        SubOptimalSkipLevels
    }
}
