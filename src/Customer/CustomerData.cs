/*
 * Stores one customer's contact and billing details as plain get/set properties over private
 * fields, with a nested AddressInfos struct holding the address parts. Both the class and the
 * struct are marked serializable. No property validates, trims or converts its value.
 */
using System;

namespace Norrarel.Customer
{
    [Serializable()]
    public class CustomerData
    {
        /// <summary>
        /// AddressInfos is a value type, so the AddressInfo getter returns a copy. To change one
        /// part, read the struct, change the copy and assign it back through AddressInfo.
        /// </summary>
        [Serializable()]
        public struct AddressInfos
        {
            /// <summary>
            /// Unlike the class's own string fields, the struct's strings have no initializer, so
            /// they are null until set.
            /// </summary>
            private String _City;

            public String City
            {
                get { return _City; }
                set { _City = value; }
            }
            private String _Locality;

            public String Locality
            {
                get { return _Locality; }
                set { _Locality = value; }
            }
            private String _Address;

            public String Address
            {
                get { return _Address; }
                set { _Address = value; }
            }
            private String _CAP;

            public String CAP
            {
                get { return _CAP; }
                set { _CAP = value; }
            }

        }
        //---------------------
        private AddressInfos _AddressInfo=new AddressInfos();

        public AddressInfos AddressInfo
        {
            get { return _AddressInfo; }
            set { _AddressInfo = value; }
        }


        /// <summary>
        /// The class's string fields start as String.Empty rather than null.
        /// </summary>
        private String _CustomerName=String.Empty;

        public String CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value;}
        }
        //--------------------------
        private String _IVAFisc=String.Empty;

        public String IVAFisc
        {
            get { return _IVAFisc; }
            set { _IVAFisc = value;}
        }
        /// <summary>
        /// Starts true. The setter stores the flag without checking it against IVAFisc.
        /// </summary>
        private Boolean _IsIVA=true;

        public Boolean IsIVA
        {
            get { return _IsIVA; }
            set { _IsIVA = value;}
        }
        //-------------------

        private String _Telephone=String.Empty;

        public String Telephone
        {
            get { return _Telephone; }
            set { _Telephone = value;}
        }
        private String _Mobile=String.Empty;

        public String Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value;}
        }
        private String _Fax=String.Empty;

        public String Fax
        {
            get { return _Fax; }
            set { _Fax = value;}
        }
        private String _Email=String.Empty;

        public String Email
        {
            get { return _Email; }
            set { _Email = value;}
        }
        private String _Note=String.Empty;

        public String Note
        {
            get { return _Note; }
            set { _Note = value;}
        }

        
    }
}
