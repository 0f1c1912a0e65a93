namespace Norrarel.Trial
{
    #region Using Directives

    using System;
    using System.Security.Cryptography;
    using System.IO;
    using System.Text;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    #endregion

    /// <summary>
    /// Files hold one TripleDES stream: a 100-byte ASCII decimal length, zero-padded, then that
    /// many BinaryFormatter bytes.
    /// </summary>
    public static class KeyFileHandler
    {
        #region Fields (2) 

        /// <summary>
        /// ReadFile and WriteFile share this key and IV; TripleDES needs a 24-byte key and an
        /// 8-byte IV.
        /// </summary>
        private static readonly byte[] encryptionKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_24_BYTES");
        private static readonly byte[] iv = new byte[8];

        #endregion Fields 

        #region Methods (4) 

        // Public Methods (2) 

        public static object ReadFile(string FilePath)
        {
            FileInfo fi = new FileInfo(FilePath);

            if (!fi.Exists)
            {
                // A missing file yields an empty string, not null, so callers must check the type
                // before casting.
                return string.Empty;
            }

            FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);

            // create a TripleDES object
            TripleDES des = new TripleDESCryptoServiceProvider();
            // create a new CryptoStream and assign it the file - and take the encryption key with it
            CryptoStream cs = new CryptoStream(fs, des.CreateDecryptor(encryptionKey, iv), CryptoStreamMode.Read);

            // allocate memory for an byte[] array -> where the length of the array should be the length of the size of the string
            byte[] b_size = new byte[100];
            // -> first read out the size of the string
            cs.Read(b_size, 0, b_size.Length);

            // -> convert the size to ->char[] char-array
            char[] c_size = System.Text.Encoding.ASCII.GetChars(b_size);
            // -> convert the ->char[] char-array to ->string -> because it is easier to work with strings
            StringBuilder s_size = new StringBuilder();
            foreach (char c in c_size)
            {
                s_size.Append(c);
            }
            // Holds the length digits followed by the padding zero bytes, decoded as NUL
            // characters.
            string helper_size = s_size.ToString();
            // -> convert the string to int and you receive the size of the string
            int size = int.Parse(helper_size);

            // allocate memory for the byte-array
            byte[] bytes = new byte[size];
            // read the string
            cs.Read(bytes, 0, size);

            object helper = ConvertToObject(bytes);

            cs.Close();
            fs.Close();

            return helper;
        }

        public static void WriteFile(string FilePath, object Data)
        {
            // OpenOrCreate does not truncate, so bytes past the new ciphertext stay from any
            // earlier, longer file.
            FileStream fs = new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.Write);

            TripleDES des = new TripleDESCryptoServiceProvider();
            CryptoStream cs = new CryptoStream(fs, des.CreateEncryptor(encryptionKey, iv), CryptoStreamMode.Write);

            // Convert the original Data to byte[] bytes
            byte[] bytes = ConvertToBytes(Data);

            // -> get size of bytes
            int size = bytes.Length;

            // -> store the size of the BYTES into a ->byte[] array
            byte[] b_size = new byte[100];
            byte[] helper_size = System.Text.Encoding.ASCII.GetBytes(size.ToString());
            // For example, size 1234 gives '1','2','3','4' and then 96 zero bytes; an int has at
            // most 10 digits, so it always fits.
            for (int i = 0; i < b_size.Length; i++)
            {
                if (helper_size.Length > i)
                {
                    b_size[i] = helper_size[i];
                }
                else
                {
                    b_size[i] = Convert.ToByte(0);
                }
            }
            // -> write the byte-array to the stream
            cs.Write(b_size, 0, b_size.Length);



            // -> Next write the BYTES ->byte[] bytes to the stream using the ->cs crypto-stream
            cs.Write(bytes, 0, bytes.Length);
            // Closing the CryptoStream writes the final padded block, so it must come before the
            // file stream closes.
            cs.Close();
            fs.Close();
        }

        // Private Methods (2) 

        private static byte[] ConvertToBytes(object obj)
        {
            MemoryStream memstream = new MemoryStream();
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(memstream, obj);
            byte[] bytes = new byte[(int)memstream.Length];
            // Rewind, otherwise Read starts at the end and copies nothing.
            memstream.Position = 0;
            memstream.Read(bytes, 0, (int)memstream.Length);
            memstream.Dispose();
            return bytes;
        }

        private static object ConvertToObject(byte[] bytes)
        {
            MemoryStream memstream = new MemoryStream();
            memstream.Write(bytes, 0, (int)bytes.Length);
            memstream.Position = 0;

            IFormatter formatter = new BinaryFormatter();
            object obj = formatter.Deserialize(memstream);
            memstream.Dispose();
            return obj;
        }

        #endregion Methods 
    }
}
