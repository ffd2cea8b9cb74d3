// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Reader): what a read container catalog offers.

using System.Collections.Generic;
using System.Security.Cryptography;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader
{
    /// <summary>
    /// A read container catalog: its files, its admin data and its identity.
    /// </summary>
    public interface IContainerReader
    {
        /// <summary>The listed files that exist, in catalog order.</summary>
        IEnumerable<ContainerFileInformation> GetFileInformation();

        /// <summary>True when an AdminData of that name exists.</summary>
        bool CheckGetAdminData(string fieldName);

        /// <summary>The Key → value pairs of the AdminData of that name in catalog order; empty when there is none.</summary>
        IDictionary<string, string> GetAdminData(string fieldName);

        /// <summary>True when the Checksums admin data matches every file and its signature verifies with the key.</summary>
        bool GetSecurityInformation(RSAParameters publicKey);

        string GetContainerCreator();

        string GetContainerGuid();

        string GetContainerShortName();
    }
}
