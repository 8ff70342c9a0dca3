using System;
using System.IO;
using Microsoft.Win32;
namespace SparkManager
{
/// <summary>
/// Provides static properites that abstract absolute paths to various folders. This is necessary because the absolute
/// paths used by Galdevia Communicator cannot be properly determined until they are determined at runtime by the Galdevia Communicator
/// application. App.Config files are not the configuration storage mechanism used by all products, and various .manifest associations
/// prevents us from being able to resolve the paths through external code. The values could possibly be determined by WiX, but it
/// would add a great deal of complexity to the build. The solution is to obtain the path information directly from the Windows Registry
/// 
/// The registry values should be available once Galdevia Communicator has been run at least once.
/// 
/// No user should ever attempt to modify these paths and doing so may result in damage to the user's system.
/// </summary>
public class SparkPaths
{
/// <summary>
/// A registry key that contains information about the paths of various necessary folder locations.
/// </summary>
public static string registryKey = @"SOFTWARE\Galdevia\Galdevia Communicator\Settings";

/// <summary>
/// The default path to the Galdevia Communicator installation folder
/// </summary>
public const string defaultInstallPath = @"C:\Program Files\Galdevia\Galdevia Communicator";

/// <summary>
/// The default relative path to the location where data is stored. This path starts at the %AppData% folder 
/// </summary>
public const string defaultDataPathExtension = @"Galdevia\Galdevia Communicator";

/// <summary>
/// The default relative path to the location where the log files are stored. This path starts at the DataPath
/// </summary>
public const string defaultLogPathExtension = @"Log Files";

/// <summary>
/// The default relative path to the location where the backup log files are stored. This path starts at the DataPath.
/// </summary>
public const string defaultLogPathBackupExtension = @"Backup";

/// <summary>
/// The registry value name holding the installation path.
/// </summary>
public const string installPathValue = "InstallPath";

/// <summary>
/// The registry value name holding the data path extension.
/// </summary>
public const string dataPathExtensionValue = "DataPathExtension";

/// <summary>
/// The registry value name holding the log path extension.
/// </summary>
public const string logPathExtensionValue = "LogPathExtension";

/// <summary>
/// The registry value name holding the log backup path extension.
/// </summary>
public const string logPathBackupExtensionValue = "LogPathBackupExtension";

/// <summary>
/// The absolute path for the currently installed application folder. This path will depend on the machine that the
/// Application is installed on.
/// </summary>
public static string InstallationPath
{
// The first read of any path property runs Initialize, so the registry key must be chosen before
// any of these getters is touched.
get
{
// This check is unlocked; Initialize repeats it under the lock, so two first callers still resolve
// the paths only once.
if(!isInitialized)
{
Initialize();
}
return installationPath;
}
}

/// <summary>
/// The absolute path for the location where User Data can be read and written to.
/// This location is defined by the Application installer and may vary from one system to another.
/// </summary>
public static string DataPath
{
get
{
if(!isInitialized)
{
Initialize();
}
return dataPath;
}
}

/// <summary>
/// The absolute path of the debug logs location, based on the currently installed configuration.
/// </summary>
public static string DebugLogsPath
{
get
{
if(!isInitialized)
{
Initialize();
}
return debugLogsPath;
}
}

/// <summary>
/// The absolute path of the debug logs backup location, based on the currently installed configuration.
/// </summary>
public static string DebugLogsBackupPath
{
get
{
if(!isInitialized)
{
Initialize();
}
return debugLogsBackupPath;
}
}


/// <summary>
/// Allows the caller to optionally override the default registry key which cannot be set once
/// the paths have been initialized.
/// </summary>
/// <exception cref="System.InvalidOperationException">The SparkPaths.Registry key cannot be set once Initialization is complete.</exception>
public static string RegistryKey
{
// The write and the isInitialized check share one lock with Initialize, so the key cannot change
// while the paths are being resolved.
set
{
lock(lockObject)
{
if(!isInitialized)
{
registryKey = value;
}
else
{
// Changing the key after the paths are resolved would leave them pointing at the old key's values,
// so the setter refuses instead.
throw new System.InvalidOperationException("The SparkPaths.RegistryKey cannot be set once Initialization is complete.");
}
}
}
get
{
lock(lockObject)
{
return registryKey;
}
}
}


/// <summary>
/// Read the absolute paths to the various folders that the application depends on. These values vary for
/// different systems, and the Galdevia Communicator softphone state is determined by the installer. This seems to be
/// the most sensible option for aquiring the locations for these paths
/// 
/// This method can be safely called multiple times.
/// 
/// Paths are only set once
/// </summary>
private static void Initialize()
{
// Double-checked under the lock: a caller that waited here finds isInitialized already set and
// returns without reading the registry again.
lock(lockObject)
{
if(!isInitialized)
{
// Get the installation path or the defaul if the registry value doesn't exist
installationPath = GetInstallationPathFromRegistry();
// The paths go to the console because the log folder is not known until this method has finished.
Console.WriteLine("PATHS: The installation folder has been set to '{0}'", installationPath);

// Get the data path extension. The DataPath is an extension of  %AppData%
dataPath = Path.Combine(GetWindowsApplicationDataPath(), GetDataPathExtensionFromRegistry());
Console.WriteLine("PATHS: The data folder has been set to '{0}'", dataPath);

// Get the LogPath. The LogPath is an extension of DataPath
debugLogsPath = Path.Combine(dataPath, GetLogPathExtensionFromRegistry());
Console.WriteLine("PATHS: The debug logs folder has been set to '{0}'", debugLogsPath);

// Get the Backup Debug Logs Path. The Backup Logs Path is an extension of debugLogsPath
debugLogsBackupPath = Path.Combine(debugLogsPath, GetLogPathBackupExtensionFromRegistry());
Console.WriteLine("PATHS: The debug logs backup folder has been set to '{0}'", debugLogsBackupPath);
// The flag is set only after all four paths are assigned, so a reader who sees true never sees a
// half-built set of paths.
isInitialized = true;
}
}
}

/// <summary>
/// Open the registry keys to get the installation path for Galdevia Communicator 
/// </summary>
private static string GetInstallationPathFromRegistry()
{
string path = GetRegistryData(installPathValue);
// A missing key, missing value or empty string all fall back to the default, because
// GetRegistryData returns an empty string on any failure.
if(string.IsNullOrEmpty(path))
{
path = SparkPaths.defaultInstallPath;
}

return path;
}

/// <summary>
/// Read the DataPathExtension value held in the Registry
/// </summary>
private static string GetDataPathExtensionFromRegistry()
{
string path = GetRegistryData(dataPathExtensionValue);
if(string.IsNullOrEmpty(path))
{
path = defaultDataPathExtension;
}
return path;
}

/// <summary>
/// Read the LogPath value held in the Registry
/// </summary>
private static string GetLogPathExtensionFromRegistry()
{
string path = GetRegistryData(logPathExtensionValue);
if(string.IsNullOrEmpty(path))
{
path = defaultLogPathExtension;
}
return path;
}

/// <summary>
/// Read the log path backup extension in the registry
/// </summary>
private static string GetLogPathBackupExtensionFromRegistry()
{
string path = GetRegistryData(logPathBackupExtensionValue);
if(string.IsNullOrEmpty(path))
{
path = defaultLogPathBackupExtension;
}
return path;
}


/// <summary>
/// Get the Registry Data for this paticular valueName 
/// </summary>
/// <param name="valueName">The name of the value we wish to read from the registry</param>
/// <returns>The value reprecented as a string</returns>
private static string GetRegistryData(string valueName)
{
// This returns an empty string instead of null, so callers only need an IsNullOrEmpty check to
// choose their default.
string outputvalue = string.Empty;
try
{
// GetLocalMachineData throws when the value is absent; the catch below turns that into an empty
// string, so a missing value never fails path resolution.
object obj = GetLocalMachineData(registryKey, valueName);
if(obj != null)
{
outputvalue = obj.ToString();
}

}
catch(Exception ex)
{
Console.WriteLine(ex.Message);
}
return outputvalue;
}

/// <summary>
/// Return the name value pair for a specified app RegistryKey opened in an exception safe manner.
/// Throws an exception if it fails.
/// </summary>
public static object GetLocalMachineData( string key, string valueName )
{
// Get the registry keys and invoke the registry interface
RegistryKey regkey = Registry.LocalMachine.OpenSubKey(key, false);
// The key is opened read-only, and a missing subkey leaves value null, which ends up in the same
// throw as a missing value.
object value = null;
if(regkey != null)
{
// Grab the relevant key data
value = regkey.GetValue(valueName);

// Close the registry key
regkey.Close();
}

//Ensure that we have a value in the registry
if(value == null)
{
// We rely on the keys not be empty. 
throw new Exception(string.Format("The name/value pair does not exist in the registry: key='{0}', valueName='{1}'", key, valueName));
}
return value;
}

/// <summary>
/// Return the user's profile folder as specified by the value in %AppData%
/// a WindowsApplicationData  representation of the Environment.SpecialFolder.ApplicationData 
/// This will accomodate for instances where the user has a roaming profile or if they have all appdata directed to another drive
/// 
/// This value is used to locate persistable user data that will be created at runtime by the application.
/// </summary>
private static string GetWindowsApplicationDataPath()
{
// The result follows roaming or redirected profiles, so dataPath can be on a different drive from
// the install path.
return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
}

/// <summary>
/// the absolute path of the installation folder
/// </summary>
private static string installationPath = string.Empty; 

/// <summary>
/// the absolute path of the location of the user data.
/// </summary>
private static string dataPath = string.Empty; 

/// <summary>
/// The absolute path of the debug logs
/// </summary>
private static string debugLogsPath = string.Empty;

/// <summary>
/// The absolute path of the  backup logs
/// </summary>
private static string debugLogsBackupPath = string.Empty;


/// <summary>
/// Lock/Synchronization object
/// </summary>
private static object lockObject = new object();

/// <summary>
/// A bool value to determine that the paths have been set once. Once the path has been set, it 
/// should never change.
/// </summary>
private static bool isInitialized = false;    
}
}
