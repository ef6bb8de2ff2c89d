// Stand-in for the maker's Common library: a machine id made from an MD5 of the machine name, the
// user name and the OS version.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Common.Tools.HashCalculators
{
    public class SoftwareHashCalculator : IHashCalculator
    {
        public Guid GetHash()
        {
            var text = Environment.MachineName + Environment.UserName + Environment.OSVersion;
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
    }
}
