namespace Norrarel
{
    partial class UScaricatore
    {
    }
}
