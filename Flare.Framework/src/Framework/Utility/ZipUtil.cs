using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Galdevia.UCA.Logger;
using Ionic.Zip;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Flare.Framework.Utility
{
	public class ZipUtil
	{
		/// <summary>
		/// Zips every listed directory into one archive at outputFile. Returns true on success; any
		/// failure is logged and turns into false, never an exception to the caller.
		/// </summary>
		public static bool ZipDirectories(List<string> directories, string outputFile)
		{
			ILogger log = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ILogger>();
			try
			{
				// Check directories exist first
				foreach (var directory in directories)
				{
					// All directories are checked before the archive is built, so one bad path
					// means no file gets written at all.
					if (!Directory.Exists(directory))
					{
						throw new Exception("Invalid directory");
					}
				}

				using (var zipFile = new ZipFile())
				{
					foreach (var directory in directories)
					{
						zipFile.AddDirectory(directory);
					}

					// Save runs only after every directory has been added, so a failure while
					// adding leaves no partial archive at outputFile.
					zipFile.Save(outputFile);
				}
				return true;
			}
			catch (Exception ex)
			{
				if (log != null)
				{
					log.Write(TraceEventType.Error, "ZipUtil: Failed to zip directory (error='{0}')", ex.Message);
				}
			}
			return false;
		}

		/// <summary>
		/// Builds an archive of the files that match a pattern and are recent enough, plus any
		/// mandatory files by name. It also adds a text index that lists every file inspected,
		/// whether or not that file was included. Returns false after logging on any failure.
		/// </summary>
		public static bool SelectivelyZipDirectories(List<string> directories, string outputFile, double hoursSinceLastModified, string includeFilenamePatternList, List<string> mandatoryFiles)
		{
			List<string> allFilesFoundList = new List<string>();
			List<string> filesToIncludeList = new List<string>();
			
			// Split always returns at least one element, so this array is never null. An empty
			// pattern list gives one empty pattern, and ".*.*" matches every name.
			string[] includePatterns = includeFilenamePatternList.Split(';');
			
			if (includePatterns == null)
			{
				includePatterns = new string[]{string.Empty}; // if there are no patterns to match against, they pass
			}
			
			ILogger log = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ILogger>();
			try
			{
				// The archive is named outputFile, so Save in AddFiles writes to that
				// same path.
				using (var zipFile = new ZipFile())
				{
					zipFile.Name = outputFile;
					foreach (var directory in directories)
					{
						// A missing directory is logged and skipped instead of failing the whole
						// archive, unlike ZipDirectories.
						if (Directory.Exists(directory))
						{
							foreach (var file in Directory.EnumerateFiles(directory))
							{
								//this line in for the text file that is packed into the zip and indicates every log file inspected
								var fileInfo = new FileInfo(file);
								
								// Every file found is recorded here before any filtering, so the
								// index shows files that were left out too.
								allFilesFoundList.Add(string.Format("File: {0}, OriginalSize: {1}, LastModified: {2}", fileInfo.FullName, fileInfo.Length, fileInfo.LastWriteTime));
								
								// Patterns are put inside a regex without escaping, so characters
								// such as '.' or '+' keep their regex meaning. When
								// hoursSinceLastModified is 0 the age filter is turned off. For
								// example, a value of 24 keeps files written within the last day.
								if (includePatterns.Any(pattern => System.Text.RegularExpressions.Regex.IsMatch(fileInfo.Name, ".*" + pattern + ".*", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) && (DateTime.Now.Subtract(fileInfo.LastWriteTime) < TimeSpan.FromHours(hoursSinceLastModified) || hoursSinceLastModified == 0))
								{
									filesToIncludeList.Add(fileInfo.FullName); 
								}
								// else if the file is on the mandatoryFile list then it gets added anyway, useful for including application data like preferences
								else if (mandatoryFiles.Contains(fileInfo.Name))
								{
									filesToIncludeList.Add(fileInfo.FullName); 
								}
							}
						}
						else if (log != null)
						{
							log.Write(TraceEventType.Error, "ZipUtil: Directory {0} does not exist.", directory);
						}
					}
					// This stays inside the using block, so the save happens before the ZipFile is
					// disposed.
					AddFiles(allFilesFoundList, filesToIncludeList, zipFile);
				}
				return true;
			}
			catch (Exception ex)
			{
				if (log != null)
				{
					log.Write(TraceEventType.Error, "ZipUtil: Failed to zip directory (error='{0}')", ex.Message);
				}
			}
			return false;
		}
		
		/// <summary>
		/// Adds the index entry and the selected files, then saves. If the same file name is
		/// selected twice, AddFiles can throw, and the caller catches that and returns false.
		/// </summary>
		private static void AddFiles(List<string> allFilesFoundList, List<string> filesToInclude, ZipFile zipFile)
		{
			var sb = new System.Text.StringBuilder();
			
			foreach (var file in allFilesFoundList)
			{
				sb.AppendLine(file);
			}
			// An entry name without a folder puts the index entry at the archive root.
			zipFile.AddEntry("AllLogFilesPresentAtTimeOfArchiving.txt", sb.ToString());
			zipFile.AddFiles(filesToInclude);
			zipFile.Save();
		}
	}
}
