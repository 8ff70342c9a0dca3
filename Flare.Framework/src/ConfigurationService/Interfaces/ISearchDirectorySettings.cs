/*
 * Connection settings for a directory search: directory type, name, address, credentials, search
 * root, int port, timeout, entry cap and a GSS bind switch.
 */
using Flare.ConfigurationService.Enums;

namespace Flare.ConfigurationService.Interfaces
{
    public interface ISearchDirectorySettings
    {
        SearchDirectoryType SearchType { get; set; }

        string Name { get; set; }

        string Address { get; set; }

        string Username { get; set; }

        string Password { get; set; }

        string SearchRoot { get; set; }

        int Port { get; set; }

        int Timeout { get; set; }

        int MaxEntries { get; set; }

        bool IsGssBindEnabled { get; set; }
    }
}
