using System;

namespace Norrarel
{
    /// <summary>
    /// Payload of a tree node: a panel (Quadro), an electric component or a guide item.
    /// </summary>
    public interface NodeTag : ICloneable, IDisposable
    {
    }
}
