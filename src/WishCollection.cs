/*
 * Holds an ordered, index-addressable list of Wish objects, inheriting every operation from
 * Collection<Wish> and adding none of its own.
 */
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Web.Services;
using System.Xml.Serialization;

namespace UniversalInstaller
{
    class WishCollection : System.Collections.ObjectModel.Collection<Wish>
    {
        /// <summary>
        /// Collection of wishes
        /// </summary>
        public WishCollection()
        {

        }
    }
}
