/*
 * Plain record of five public string fields, with no logic or validation, and each field starts as
 * null.
 */
namespace Norrarel.Trial
{
    #region Using Directives

    using System;

    #endregion

    /// <summary>
    /// BinaryFormatter throws when asked to serialize an instance of a type without this attribute.
    /// </summary>
    [Serializable]
    public class SerializableInfos
    {
        #region Fields (5) 

        public string ActivationKey;
        public string Name;
        public string Serial;
        public string Society;
        public string Version;

        #endregion Fields 
    }
}
