/*
 * Collects the base names of files with one extension from several directories, in list order,
 * with each directory sorted by name. Directories that are missing are skipped, and an exception
 * is logged without stopping the scan of the other directories.
 */
#region usings
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;
using TSMUI = Tekla.Structures.Model.UI;
using Tekla.Structures.Catalogs;
#endregion usings

namespace Common
{
	public static class TeklaReplacementFunctions
	{
		public static List<string> GetMultiDirectoryFileList(List<string> searchDirectories, string fileExtension)
		{
			List<string> fileExtensionListWithoutTheExtension = new List<string>();
			
			// Callers pass the extension without a dot, so "ext" becomes ".ext", which is used
			// both in the search pattern and for the trim.
			fileExtension = "." + fileExtension;
			
			foreach (string searchDirectory in searchDirectories)
			{
				try
				{
					if (Directory.Exists(searchDirectory))
					{
						DirectoryInfo directoryInfo = new DirectoryInfo(searchDirectory);
						FileInfo[] RawAttributes = directoryInfo.GetFiles("*" + fileExtension);
						
						//alphabetical sorting
						Array.Sort(RawAttributes, (f1, f2) => f1.Name.CompareTo(f2.Name));
						
						foreach (FileInfo rawAttribute in RawAttributes)
						{
							// Takes the text from the first dot, so "a.b.ext" gives ".b.ext",
							// which passes the EndsWith check, and the trim below leaves "a.b".
							string thisFileExtension = rawAttribute.Name.Substring(rawAttribute.Name.IndexOf('.'));
							if (rawAttribute != null && rawAttribute.Exists && thisFileExtension.EndsWith(fileExtension))
							{
								string rawAttributeName = rawAttribute.Name.Substring(0, rawAttribute.Name.Length - fileExtension.Length);
								// A name found in more than one directory is kept once, from the
								// first directory in the list that has it.
								if (!fileExtensionListWithoutTheExtension.Contains(rawAttributeName))
								{
									fileExtensionListWithoutTheExtension.Add(rawAttributeName);
								}
							}
						}
					}
				}
				catch (Exception eX)
				{
					// An exception ends only the current directory; the next directory is still
					// scanned.
					Debug.WriteLine("UIControls.EnvironmentFiles.cs: " + eX.Message + "\n" + eX.StackTrace);
				}
			}
			
			return fileExtensionListWithoutTheExtension;
		}
	}
}
